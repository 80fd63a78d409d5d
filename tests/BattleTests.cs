/*
 * Exercises the 2D battle scene and its entities: camera and parallax setup, fixed-point vectors,
 * building an entity's game objects, Spine animation control, one-shot and looping effects, buff
 * spines and the colour-fill flash. The constructor registers the camera and field prefabs that
 * D2Scene.Init loads. Hero initializes the shared per-test scene and then builds an actor. Time is
 * driven by UpdateGraph or UpdateScene in milliseconds, or by FrameLoop.RunFrame in seconds,
 * depending on which loop the code under test listens to. A Spine prefab has to be registered
 * before the InitGraph or play call that loads it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.CompilerServices;
using cs;
using Spine;
using Spine.Unity;
using UnityEngine;
using Xunit;

namespace Game.Tests
{
    public class BattleTests : TempAssets
    {
        /// <summary>
        /// Every actor in this class loads this path; SpinePrefab decides which animations and
        /// materials it carries in each test.
        /// </summary>
        private const string HERO = "Main/Battle/Role/Hero.prefab";
        private const string HIT = "Main/Battle/Effect/Hit.prefab";
        /// <summary>
        /// xUnit builds a new class instance for each test, so each test gets a fresh scene;
        /// Dispose destroys it before the base class removes its assets.
        /// </summary>
        private readonly D2Scene m_scene = new D2Scene();

        public BattleTests()
        {
            // Hero calls Init with the field path, so the camera and field prefabs must be known
            // before any test builds an actor.
            Prefab("Main/Battle/Camera/BattleCamera.prefab", typeof(Camera));
            Prefab("Main/Battle/Scene/Field.prefab", typeof(FreeParallax));
        }

        public override void Dispose()
        {
            m_scene.Destroy();
            base.Dispose();
        }

        /// <summary>
        /// Registers a prefab whose SkeletonAnimation gets a new SkeletonDataAsset holding the
        /// given data and one atlas with the given materials; the colour-fill test reads those
        /// materials back from the body renderer.
        /// </summary>
        private static void SpinePrefab(string a_strPath, SkeletonData a_data, params Material[] a_materials)
        {
            SkeletonAnimation anim = Prefab(a_strPath, typeof(SkeletonAnimation)).GetComponent<SkeletonAnimation>();
            AtlasAsset atlas = ScriptableObject.CreateInstance<AtlasAsset>();
            atlas.materials = a_materials;
            anim.skeletonDataAsset = ScriptableObject.CreateInstance<SkeletonDataAsset>();
            anim.skeletonDataAsset.skeletonData = a_data;
            anim.skeletonDataAsset.atlasAssets = new[] { atlas };
        }

        /// <summary>
        /// Reads alternating name and duration pairs, so Data("start", 0.5f, "loop", 0.25f) gives
        /// two animations; each duration must be a boxed float (1f, not 1.0), and an odd count
        /// throws on a_anims[i + 1].
        /// </summary>
        private static SkeletonData Data(params object[] a_anims)
        {
            SkeletonData data = new SkeletonData();
            for (int i = 0; i < a_anims.Length; i += 2)
            {
                data.animations.Add(new Spine.Animation((string)a_anims[i], (float)a_anims[i + 1]));
            }
            return data;
        }

        /// <summary>
        /// Passing null data leaves HERO unregistered, which the asset-wait test needs; Activator
        /// passes the scene and id 1u to T's constructor, so T must accept exactly those arguments.
        /// </summary>
        private T Hero<T>(SkeletonData a_data, params Material[] a_materials) where T : D2Entity
        {
            m_scene.Init("Main/Battle/Scene/Field.prefab", Vector3Int.zero, Vector3Int.zero);
            if (a_data != null)
            {
                SpinePrefab(HERO, a_data, a_materials);
            }
            T actor = (T)Activator.CreateInstance(typeof(T), m_scene, 1u);
            actor.prefabPath = HERO;
            actor.InitGraph();
            return actor;
        }

        private static SkeletonAnimation Body(D2Entity a_actor)
        {
            return a_actor.objRoot.GetComponentInChildren<SkeletonAnimation>();
        }

        /// <summary>
        /// The field built here replaces the registered one through AssetBundle.Provide. The
        /// expected positions are 200 above the thousandths offsets divided by 1000: the camera
        /// (0,1000,-10000) becomes (0,1,-10) and lands at (0,201,-10), and the scene (2000,0,0)
        /// becomes (2,0,0) and lands at (2,200,0).
        /// </summary>
        [Fact]
        public void SceneInitPlacesCameraAndSceneThenTicksAndDestroys()
        {
            GameObject field = new GameObject("Field", typeof(FreeParallax));
            GameObject layer = new GameObject("layer");
            layer.transform.SetParent(field.transform, false);
            field.GetComponent<FreeParallax>().Elements.Add(new FreeParallaxElement { GameObjects = { layer }, SpeedRatio = 0.5f });
            AssetBundle.Provide(Utility.MediaPathToFullPath("Main/Battle/Scene/Field.prefab"), field);
            m_scene.Init("Main/Battle/Scene/Field.prefab", new Vector3Int(2000, 0, 0), new Vector3Int(0, 1000, -10000));
            Assert.Same(m_scene, D2Scene.Get());
            GameObject root = m_scene.sceneRoot;
            Transform cam = m_scene.cameraController.camera.transform;
            Assert.Equal("Field", root.name);
            Assert.Same(root.transform, cam.parent);
            Assert.Equal(new Vector3(0f, 201f, -10f), cam.position);
            Assert.Same(root.transform, m_scene.parallax.transform.parent);
            Assert.Equal(new Vector3(2f, 200f, 0f), m_scene.parallax.transform.position);
            Assert.Same(m_scene.cameraController.camera, m_scene.parallax.parallaxCamera);

            // A second Init with another path keeps the same root and its two children, the camera
            // and the parallax, instead of building new ones.
            m_scene.Init("Main/Battle/Scene/Other.prefab", Vector3Int.zero, Vector3Int.zero);
            Assert.Same(root, m_scene.sceneRoot);
            Assert.Equal(2, root.transform.childCount);

            // The moved layer sits under the scene's parallax while the provided field's own layer
            // stays at zero, so the scene works on its own instance. One 500 ms tick must pull the
            // camera x strictly between 3 and 0; twenty more ticks must bring it to exactly 0 with
            // y unchanged.
            m_scene.parallax.Speed = 4f;
            cam.localPosition = new Vector3(3f, 1f, -10f);
            m_scene.UpdateScene(500);
            Transform sceneLayer = m_scene.parallax.Elements[0].GameObjects[0].transform;
            Assert.Same(m_scene.parallax.transform, sceneLayer.parent);
            Assert.Equal((new Vector3(1f, 0f, 0f), Vector3.zero), (sceneLayer.localPosition, layer.transform.localPosition));
            Assert.InRange(cam.localPosition.x, 0.01f, 2.99f);
            for (int i = 0; i < 20; i++)
            {
                m_scene.UpdateScene(500);
            }
            Assert.Equal(new Vector3(0f, 1f, -10f), cam.localPosition);

            // Unity's overloaded == reports destroyed objects as null, which is how the test sees
            // the root and camera gone.
            m_scene.Destroy();
            Assert.Null(D2Scene.Get());
            Assert.True(root == null && cam == null);
        }

        /// <summary>
        /// Components hold thousandths, so 1000 means 1.0. Vector times vector is per component and
        /// rescaled: 2000 × 1500 / 1000 = 3000 and -3000 × 500 / 1000 = -1500. A plain int is also
        /// read as thousandths (2000 × 2 / 1000 = 4), and Utility.intRate acts as one. Square is
        /// the raw sum of squares with no rescale, 13,000,000. FromVector3 drops the fraction
        /// toward zero: 1234.5 becomes 1234 and -0.9 becomes 0.
        /// </summary>
        [Fact]
        public void Vector3IntIsFixedPoint()
        {
            Vector3Int a = new Vector3Int(2000, -3000, 0);
            Vector3Int b = new Vector3Int(1500, 500, 250);
            Assert.True(a + b == new Vector3Int(3500, -2500, 250));
            Assert.True(a - b == new Vector3Int(500, -3500, -250));
            Assert.True(a * b == new Vector3Int(3000, -1500, 0));
            Assert.True(a * 2 == new Vector3Int(4, -6, 0) && a * Utility.intRate == a);
            Assert.True(a.GetSign() == new Vector3Int(1000, -1000, 0));
            Assert.Equal(2000 * 2000 + 3000 * 3000, a.Square());
            Assert.Equal(new Vector3(2f, -3f, 0f), a.ToVector3());
            Assert.True(Vector3Int.FromVector3(new Vector3(1.2345f, -0.0009f, 2f)) == new Vector3Int(1234, 0, 2000));
            Assert.True(Vector3Int.one == new Vector3Int(1000, 1000, 1000) && Vector3Int.one != Vector3Int.zero);
            Assert.True(a.Equals(new Vector3Int(a.ToUnityVector3Int())));
        }

        /// <summary>
        /// With no asset registered, InitGraph leaves no root and UpdateGraph must not throw.
        /// Registering the prefab and calling InitGraph again builds it. The position set in
        /// between is applied at build time: (1000,-2000,0) gives (1,-2,0) under the scene root,
        /// and "idle" starts playing.
        /// </summary>
        [Fact]
        public void EntityGraphWaitsForItsAssetThenAppliesTransforms()
        {
            D2Actor actor = Hero<D2Actor>(null);
            Assert.False(actor.IsGraphInited());
            Assert.Null(actor.objRoot);
            actor.UpdateGraph(16);

            SpinePrefab(HERO, Data("idle", 1f));
            actor.position = new Vector3Int(1000, -2000, 0);
            actor.InitGraph();
            Assert.True(actor.IsGraphInited());
            Transform root = actor.objRoot.transform;
            Assert.Same(m_scene.sceneRoot.transform, root.parent);
            Assert.Equal(new Vector3(1f, -2f, 0f), root.localPosition);
            Assert.Equal("idle", Body(actor).AnimationName);

            // The setters don't touch the transform until UpdateGraph runs. Scale and rotation
            // follow the thousandths rule, with 45000 giving 45° on the body rather than the root.
            // uiScale does not: 50000 is expected to give 0.5. Quaternions are compared as strings
            // because Unity's ToString rounds away float noise.
            actor.scale = new Vector3Int(2000, 2000, 1000);
            actor.rot = new Vector3Int(0, 0, 45000);
            actor.uiScale = new Vector3Int(50000, 50000, 50000);
            Assert.Equal(Vector3.one, root.localScale);
            actor.UpdateGraph(0);
            Assert.Equal(new Vector3(2f, 2f, 1f), root.localScale);
            Assert.Equal(Quaternion.Euler(0f, 0f, 45f).ToString(), Body(actor).transform.localRotation.ToString());
            Assert.Equal(new Vector3(0.5f, 0.5f, 0.5f), actor.sceneUIRoot.transform.localScale);

            FrameLoop.RunFrame(0.05f);
            // One 50 ms tick with a 100 ms smoothing time must move rot.z past 46° but not reach
            // 88°. The loop stops once rot equals the target, with a cap of 30 ticks, so the
            // assertion needs the rotation to land exactly on 90° within 3 to 29 ticks.
            actor.smoothRotTime = 100;
            actor.targetRot = new Vector3Int(0, 0, 90000);
            actor.UpdateGraph(50);
            Assert.InRange(actor.rot.z, 46000, 88000);
            int ticks = 1;
            while (actor.rot != actor.targetRot && ticks < 30)
            {
                actor.UpdateGraph(50);
                ticks++;
            }
            Assert.InRange(ticks, 3, 29);
            Assert.Equal(Quaternion.Euler(0f, 0f, 90f).ToString(), Body(actor).transform.localRotation.ToString());

            // Rebuilding after ClearGraph reapplies the stored position and scale at once, with no
            // UpdateGraph needed.
            actor.ClearGraph();
            actor.InitGraph();
            Assert.Equal((new Vector3(1f, -2f, 0f), new Vector3(2f, 2f, 1f)), (actor.objRoot.transform.localPosition, actor.objRoot.transform.localScale));
        }

        /// <summary>
        /// The JSON is loaded through AssetManager into the same SkeletonData the actor uses. It
        /// holds a bone at (0.5,-1.25), idle at 1 s, run at 0.5 s and a 1.5 × 2.25 size.
        /// </summary>
        [Fact]
        public void EntityAnimationsPlayPauseMixAndMeasure()
        {
            Write("Media/Main/Battle/Role/Hero.asset", "{\"skeletonData\": {\"bones\": [{\"name\": \"head\", \"x\": 0.5, \"y\": -1.25}], "
                + "\"animations\": [{\"name\": \"idle\", \"duration\": 1}, {\"name\": \"run\", \"duration\": 0.5}], \"width\": 1.5, \"height\": 2.25}}");
            SkeletonData data = ((SkeletonDataAsset)Singleton<AssetManager>.Get().CreateObject("Main/Battle/Role/Hero.asset", typeof(SkeletonDataAsset), false).Obj).skeletonData;
            D2Actor actor = Hero<D2Actor>(data);
            SkeletonAnimation body = Body(actor);
            Assert.True(body.loop);
            // Updates made while paused don't advance the track: 300 ms, then a paused 300 ms,
            // reads 0.3 s, and 200 ms more after resuming reads 0.5 s.
            actor.UpdateGraph(300);
            actor.PauseAnim();
            actor.UpdateGraph(300);
            Assert.Equal(0.3f, body.state.GetCurrent(0).TrackTime, 4);
            actor.ResumeAnim();
            actor.UpdateGraph(200);
            Assert.Equal(0.5f, body.state.GetCurrent(0).TrackTime, 4);

            // Only the idle→run mix is stored, one way. The later call with an empty target leaves
            // it at 0.25, and a pair naming the unknown "fly" adds nothing.
            actor.SetAnimMix("idle", "run", 0.25f);
            actor.SetAnimMix("idle", "", 0.5f);
            actor.SetAnimMix("run", "fly", 0.5f);
            AnimationStateData mixes = body.skeletonDataAsset.GetAnimationStateData();
            Spine.Animation idle = data.FindAnimation("idle"), run = data.FindAnimation("run");
            Assert.Equal(0.25f, mixes.GetMix(idle, run));
            Assert.Equal(0f, mixes.GetMix(run, idle));
            // Durations are reported in milliseconds (0.5 s gives 500); an unknown name gives 0.
            Assert.Equal(500, actor.GetAnimDuration("run"));
            Assert.Equal(0, actor.GetAnimDuration("fly"));

            int done = 0;
            // Starting run changes the stored idle→run mix to 0.2. Its callback fires once across
            // two 500 ms ticks, and an unknown animation leaves the body with no animation.
            actor.PlayAnim("run", false, 1f, () => done++);
            Assert.Equal(0.2f, mixes.GetMix(idle, run));
            actor.UpdateGraph(500);
            actor.UpdateGraph(500);
            Assert.Equal(1, done);
            actor.PlayAnim("fly");
            Assert.Null(body.AnimationName);

            // Bone positions come back at 100000 per skeleton unit (0.5 → 50000, -1.25 → -125000)
            // and bounds at 10000 (1.5 → 15000, 2.25 → 22500); a missing bone gives zero.
            Assert.True(actor.GetBonePos("head") == new Vector3Int(50000, -125000, 0));
            Assert.True(actor.GetBonePos("tail") == Vector3Int.zero);
            Assert.True(actor.GetBounds() == new Vector3Int(15000, 22500, 0));
        }

        /// <summary>
        /// PlayParSpine copies the actor's sorting order to the effect and returns the effect
        /// length in ms. A 0.5 s hit played once is still active after 300 ms; after 600 ms it is
        /// deactivated and detached from the actor.
        /// </summary>
        [Fact]
        public void EffectsAreReleasedWhenTheyFinishAndFollowSetAllEffectTrans()
        {
            D2SEActor actor = Hero<D2SEActor>(Data("idle", 1f));
            actor.sortingOrder = 7;
            SpinePrefab(HIT, Data("hit", 0.5f));
            Assert.Equal(500, actor.PlayParSpine(HIT, "hit", 1, new Vector3Int(0, 1000, 0), Vector3Int.one));
            SkeletonAnimation fx = actor.objRoot.transform.GetChild(2).GetComponent<SkeletonAnimation>();
            Assert.Equal(7, fx.meshRenderer.sortingOrder);
            Assert.Equal(new Vector3(0f, 1f, 0f), fx.transform.localPosition);
            actor.UpdateGraph(300);
            Assert.True(fx.gameObject.activeSelf);
            actor.UpdateGraph(300);
            Assert.False(fx.gameObject.activeSelf);
            Assert.Null(fx.transform.parent);

            // A prefab without a SkeletonAnimation returns 0 and adds no child.
            Prefab("Main/Battle/Effect/Bare.prefab", typeof(MeshRenderer));
            Assert.Equal(0, actor.PlayParSpine("Main/Battle/Effect/Bare.prefab", "hit", 1, Vector3Int.zero, Vector3Int.one));
            Assert.Equal(2, actor.objRoot.transform.childCount);

            // The Animator effect is timed by LoopEnd events on a 0.5 s clip and by FrameLoop
            // rather than UpdateGraph. With a loop count of 2 it survives the first 0.5 s frame
            // and goes inactive after the second.
            GameObject boom = Prefab("Main/Battle/Effect/Boom.prefab", typeof(Animator), typeof(AnimEventProcessor));
            AnimationEvent loopEnd = new AnimationEvent { time = 0.5f, functionName = "OnAnimEvent", stringParameter = "LoopEnd" };
            AnimationClip clip = new AnimationClip { name = "boom", length = 0.5f, events = new[] { loopEnd } };
            boom.GetComponent<Animator>().runtimeAnimatorController = new RuntimeAnimatorController { animationClips = new[] { clip } };
            Assert.Equal(500, actor.PlayPar("Main/Battle/Effect/Boom.prefab", "boom", 2, Vector3Int.zero, Vector3Int.one, Vector3Int.zero));
            GameObject boomFx = actor.objRoot.transform.GetChild(2).gameObject;
            FrameLoop.RunFrame(0.5f);
            Assert.True(boomFx.activeSelf);
            FrameLoop.RunFrame(0.5f);
            Assert.False(boomFx.activeSelf);

            // SetAllEffectTrans is static and reaches the "aura" effect on both actors. Entry 1 of
            // each list is that effect; the count of 2 holds for the second actor even though it
            // played only one effect.
            D2SEActor other = new D2SEActor(m_scene, 2) { prefabPath = HERO };
            other.InitGraph();
            actor.PlayParSpine(HIT, "hit", 0, Vector3Int.zero, Vector3Int.one, 1f, "aura");
            other.PlayParSpine(HIT, "hit", 0, Vector3Int.zero, Vector3Int.one, 1f, "aura");
            D2SEActor.SetAllEffectTrans("aura", new Vector3(1f, 2f, 0f), new Vector3(2f, 2f, 1f), new Vector3(0f, 0f, 90f));
            foreach (D2SEActor a in new[] { actor, other })
            {
                List<GameObject> pars = new List<GameObject>();
                a.GetAllParGameObjects(pars);
                Assert.Equal(2, pars.Count);
                Assert.Equal(new Vector3(1f, 2f, 0f), pars[1].transform.localPosition);
                Assert.Equal(new Vector3(2f, 2f, 1f), pars[1].transform.localScale);
            }
            // An effect played with a loop count of 0 is still listed after 1200 ms, well past its
            // 0.5 s animation.
            actor.UpdateGraph(1200);
            List<GameObject> looping = new List<GameObject>();
            actor.GetAllParGameObjects(looping);
            Assert.Equal(2, looping.Count);

            // A constructed actor that nobody keeps must be collectable, so nothing reachable from
            // the scene or from the static effect lookup may hold it.
            WeakReference dropped = _DroppedActor();
            GC.Collect();
            GC.WaitForPendingFinalizers();
            Assert.False(dropped.IsAlive);
        }

        /// <summary>
        /// NoInlining keeps the only strong reference inside this frame, so it is gone by the time
        /// the caller runs GC.Collect.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private WeakReference _DroppedActor()
        {
            return new WeakReference(new D2SEActor(m_scene, 3));
        }

        /// <summary>
        /// The buff is created as a child of the actor's root with clearStateOnDisable set.
        /// PlayBuffSpine copies the sorting order, 3 here, to the buff renderer.
        /// </summary>
        [Fact]
        public void BuffSpineIsCreatedPlayedAndDestroyed()
        {
            D2Actor actor = Hero<D2Actor>(Data("idle", 1f));
            actor.sortingOrder = 3;
            SpinePrefab("Main/Battle/Buff/Burn.prefab", Data("start", 0.5f, "loop", 0.25f));
            AssetObj buff = actor.CreateBuffSpine("Main/Battle/Buff/Burn.prefab", new Vector3Int(0, 2000, 0), Vector3Int.one);
            SkeletonAnimation fx = buff.gameObject.GetComponent<SkeletonAnimation>();
            Assert.True(fx.clearStateOnDisable);
            Assert.Same(actor.objRoot.transform, fx.transform.parent);

            int done = 0;
            actor.PlayBuffSpine(buff, "start", 1, 1f, () => done++);
            Assert.Equal(3, fx.meshRenderer.sortingOrder);
            actor.UpdateGraph(500);
            Assert.Equal(1, done);
            // With a count of 0 and speed 2, the 0.25 s loop completes every 125 ms and calls back
            // on each completion, so two 125 ms ticks raise done from 1 to 3.
            actor.PlayBuffSpine(buff, "loop", 0, 2f, () => done++);
            actor.UpdateGraph(125);
            actor.UpdateGraph(125);
            Assert.Equal(3, done);

            // Destroying deactivates and detaches the buff and clears its animation; creating from
            // an unknown path returns null.
            actor.DestroyBuffSpine(buff);
            Assert.False(fx.gameObject.activeSelf);
            Assert.Null(fx.transform.parent);
            Assert.Null(fx.AnimationName);
            Assert.Null(actor.CreateBuffSpine("Main/Battle/Nowhere/X.prefab", Vector3Int.zero, Vector3Int.one));
        }

        /// <summary>
        /// Enabling before the curve prefab exists is refused and reads false. The curve rises to 1
        /// at 0.25 s and falls to 0 at 0.5 s. Only this actor's renderer switches to the fill
        /// shader; the material passed in and the other actor's material keep no shader.
        /// </summary>
        [Fact]
        public void ColorFillFlashEndsAfterTheCurvesLastKey()
        {
            Material mat = new Material();
            D2Actor actor = Hero<D2Actor>(Data("idle", 1f), mat);
            D2Actor other = new D2Actor(m_scene, 2) { prefabPath = HERO };
            other.InitGraph();
            actor.colorFillEnable = true;
            Assert.False(actor.colorFillEnable);
            GameObject curve = Prefab("Main/Battle/DamageNumber/ColorFillCurve.prefab", typeof(CustomCurve));
            curve.GetComponent<CustomCurve>().curve0 = new AnimationCurve(new Keyframe(0f, 0f), new Keyframe(0.25f, 1f), new Keyframe(0.5f, 0f));
            actor.colorFillEnable = true;
            Assert.Null(mat.shader ?? Body(other).meshRenderer.materials[0].shader);
            mat = Body(actor).meshRenderer.materials[0];
            Assert.Equal("Spine/Skeleton Fill", mat.shader.name);
            // After 250 ms the fill phase is 1. After 750 ms it is 0 and the flash is still on,
            // past the last key; after 1000 ms it is off and the plain Spine shader is back.
            actor.UpdateGraph(250);
            Assert.Equal(1f, mat.GetFloat("_FillPhase"));
            actor.UpdateGraph(250);
            actor.UpdateGraph(250);
            Assert.True(actor.colorFillEnable);
            Assert.Equal(0f, mat.GetFloat("_FillPhase"));
            actor.UpdateGraph(250);
            Assert.False(actor.colorFillEnable);
            Assert.Equal("Spine/Skeleton", mat.shader.name);
        }
    }
}
