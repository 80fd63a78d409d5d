/*
 * Wraps a Spine skeleton prefab as a scene entity. InitGraph loads the prefab through AssetManager
 * and builds a root object under the scene root. The root holds the skeleton and a scaled-down
 * SceneUIRoot, and ClearGraph releases them again. The position, scale, rotation and UI scale
 * setters only store values and flag them dirty. UpdateGraph is driven with an elapsed value from
 * outside: it applies the stored transform, eases rotation toward targetRot, advances the body
 * skeleton and every skeleton in m_listSkeleton by hand, and runs the timed colour-fill flash.
 * Effects and buffs are loaded as child prefabs, take the body's sorting order when spawned and
 * stay in m_listSkeleton until their cleanup removes them.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine.Unity;
using Spine;
using cs;
using System;
using Spine.Unity.Playables;
using Animation = Spine.Animation;
using AnimationState = Spine.AnimationState;
using Logger = cs.Logger;

public class D2EntityData
{
    public string prefabPath;
}

/// <summary>
/// 2D游戏对象.
/// </summary>
public class D2Entity : D2Object
{
    /// <summary>
    /// Only stores the scene and id; nothing is loaded until InitGraph, which also reads prefabPath
    /// and skinName, so those must be set first.
    /// </summary>
    public D2Entity(D2Scene a_scene, uint a_nGUID)
    {
        m_scene = a_scene;
        guid = a_nGUID;
    }

    public uint guid
    {
        get;
        protected set;
    }
  
    public string prefabPath
    {
        get;
        set;
    }

    public string skinName
    {
        get;
        set;
    }

    public GameObject sceneUIRoot
    {
        get
        {
            return m_objSceneUIRoot;
        }
    }

    public GameObject objRoot
    {
        get 
        {
            return m_objRoot;
        }
    }

    /// <summary>
    /// Builds the object tree: a root under the scene's sceneRoot, with SceneUIRoot and the loaded
    /// prefab instance as its children. A call after a successful build returns at once; a call
    /// after a failed load or a ClearGraph tries again.
    /// </summary>
    public virtual void InitGraph()
    {
        if (m_bGraphInited == true)
        {
            return;
        }

        // The prefab is requested with both flags off; unless the returned object reports Done,
        // the flag stays false so a later call can retry.
        AssetObj assetEntity = Singleton<AssetManager>.Get().CreateObject(
            prefabPath, typeof(GameObject), false, false);
        if (assetEntity.LoadState != EAssetLoadState.Done)
        {
            m_bGraphInited = false;
            return;
        }

        m_objRoot = new GameObject();
        m_objRoot.transform.SetParent(m_scene.sceneRoot.transform, false);

        m_objSceneUIRoot = new GameObject("SceneUIRoot");
        m_objSceneUIRoot.transform.SetParent(m_objRoot.transform, false);
        // SceneUIRoot starts at 0.01 and _UpdateTransform keeps that factor by multiplying uiScale
        // by 0.01, so a uiScale of (100,100,100) gives it a local scale of 1.
        m_objSceneUIRoot.transform.localScale = new Vector3(0.01f, 0.01f, 0.01f);
        
		m_assetEntity = assetEntity;
        m_objEntity = m_assetEntity.gameObject;
        m_objEntity.transform.SetParent(m_objRoot.transform, false);
        
        // The root is named after the prefab instance, for example "HeroRoot" for an instance
        // named "Hero".
        m_objRoot.name = m_objEntity.name + "Root";

        // Without a SkeletonAnimation, the animation, colour-fill and bounds code cannot run, so
        // the objects made above are released and the graph is reported as not initialised.
        m_skeletonAnimation = m_objEntity.GetComponent<SkeletonAnimation>();
        if (m_skeletonAnimation == null)
        {
            Singleton<AssetManager>.Get().DestroyObject(m_assetEntity);
            GameObject.Destroy(m_objRoot);
            m_bGraphInited = false;
            return;
        }
        // skinName is only copied into initialSkinName here; changing skinName afterwards does
        // nothing to this instance in the code shown.
        m_skeletonAnimation.initialSkinName = skinName;
        // The new root takes the current position, scale and rotation, also after a ClearGraph.
        m_bTransformDirty = true;
        _UpdateTransform();
        m_bGraphInited = true;
        // A fresh effect list on every successful build, so effects registered before a ClearGraph
        // are not carried over.
        m_listSkeleton = new List<SkeletonAnimation>();

        // This renderer backs the sortingOrder property, which effects and buffs copy when they
        // are spawned.
        m_meshRenderer = m_objEntity.GetComponent<MeshRenderer>();
    }

    /// <summary>
    /// Advances everything by an elapsed value from the caller rather than Unity's frame time;
    /// a_nElapsed / Utility.floatRate is the delta handed to each skeleton and added to the fill
    /// timer. Transform changes are applied first, so setters called before this update show in it.
    /// </summary>
    public virtual void UpdateGraph(int a_nElapsed)
    {
        if (m_bGraphInited == false)
        {
            return;
        }
        _UpdateTransform();

        if (m_skeletonAnimation != null)
        {
            // SkeletonAnimation.Update multiplies the delta by its timeScale, which is how
            // PauseAnim's timeScale of 0 halts the body even under these manual updates.
            m_skeletonAnimation.Update(a_nElapsed / Utility.floatRate);
        }

        if (m_listSkeleton != null)
        {
            for (int i = m_listSkeleton.Count - 1; i >= 0; i--)
            {
                // Effect and buff skeletons attached to this entity advance on the same clock as
                // the body, so they stay in step when paused or slowed. The list is walked from
                // the end, since an effect that finishes here removes itself from it.
                m_listSkeleton[i].Update(a_nElapsed / Utility.floatRate);
            }
        }

        if (m_bColorFillEnable)
        {
            if (ms_colorFillCurve != null)
            {
                // The flash ends on the update after the timer passes the last key time. With a
                // last key at 0.3 and a delta of 0.2, the first update evaluates at 0.2. The
                // second pushes the timer to 0.4 and evaluates at the clamped 0.3. The third sees
                // 0.4 > 0.3 and turns the fill off, restoring the plain shader.
                if (m_fCurrColorFillTime > ms_fMaxColorFillTime)
                {
                    colorFillEnable = false;
                }
                else
                {
                    m_fCurrColorFillTime += a_nElapsed / Utility.floatRate;
                    float fCurve = 0;
                    if (m_fCurrColorFillTime > ms_fMaxColorFillTime)
                    {
                        fCurve = ms_colorFillCurve.curve0.Evaluate(ms_fMaxColorFillTime);
                    }
                    else
                    {
                        fCurve = ms_colorFillCurve.curve0.Evaluate(m_fCurrColorFillTime);
                    }
                        
                    // Writes the curve value to every material instance on the body renderer; the
                    // fill shader was switched on when colorFillEnable was set.
                    Material[] arrMaterial = m_skeletonAnimation.meshRenderer.materials;
                    if (arrMaterial != null)
                    {
                        for (int i = 0; i < arrMaterial.Length; i++)
                        {
                            arrMaterial[i].SetFloat("_FillPhase", fCurve);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Releases the prefab instance through AssetManager and destroys the root, which takes
    /// SceneUIRoot and any effect or buff objects parented under it along. The stored position,
    /// scale and rotation survive, so a later InitGraph rebuilds in the same place.
    /// </summary>
    public virtual void ClearGraph()
    {
        if (m_bGraphInited == false)
        {
            return;
        }

        Singleton<AssetManager>.Get().DestroyObject(m_assetEntity);
        m_assetEntity = null;
        m_objEntity = null;
        GameObject.Destroy(m_objRoot);
        m_objRoot = null;

        m_bGraphInited = false;
    }

    /// <summary>
    /// 判断图形模块是否已经初始化完成.
    /// </summary>
    public bool IsGraphInited()
    {
        return m_bGraphInited;
    }

    /// <summary>
    /// Sets the crossfade time between two named animations on the AnimationStateData of the
    /// skeleton data asset. Empty names, or names missing from the skeleton data, leave it
    /// unchanged.
    /// </summary>
    public void SetAnimMix(string a_from, string a_to, float a_ftime)
    {
        if (string.IsNullOrEmpty(a_from) == true || string.IsNullOrEmpty(a_to) == true)
        {
            return;
        }

        AnimationStateData animStateData = m_skeletonAnimation.skeletonDataAsset.GetAnimationStateData();
        Animation animFrom = m_skeletonAnimation.skeleton.data.FindAnimation(a_from);
        Animation animTo = m_skeletonAnimation.skeleton.data.FindAnimation(a_to);
        if (animFrom != null && animTo != null)
        {
            animStateData.SetMix(animFrom, animTo, a_ftime);
        }
    }

    /// <summary>
    /// Each transform setter below stores only a changed value and marks it dirty; the scene object
    /// moves on the next _UpdateTransform, so the Unity transform still shows the old value right
    /// after a set.
    /// </summary>
    public Vector3Int position
    {
        get 
        {
            return m_vec3Pos;
        }
        set
        {
            if (m_vec3Pos != value)
            {
                m_vec3Pos = value;
                m_bTransformDirty = true;
            }
        }
    }

    public Vector3Int scale
    {
        get
        {
            return m_vec3Scale;
        }
        set
        {
            if (m_vec3Scale != value)
            {
                m_vec3Scale = value;
                m_bTransformDirty = true;
            }
        }
    }

    public Vector3Int uiScale
    {
        get
        {
            return m_vec3UIScale;
        }
        set
        {
            if (m_vec3UIScale != value)
            {
                m_vec3UIScale = value;
                m_bTransformDirty = true;
            }
        }
    }

    public Vector3Int rot
    {
        get 
        {
            return m_vec3Rot;
        }
        set
        {
            if (m_vec3Rot != value)
            {
                m_vec3Rot = value;
                m_bTransformDirty = true;
            }
        }
    }

    /// <summary>
    /// Setting a target leaves rot as it is; _UpdateTransform eases rot toward the target over
    /// smoothRotTime / Utility.floatRate and then snaps.
    /// </summary>
    public Vector3Int targetRot
    {
        get
        {
            return m_vec3TargetRot;
        }
        set
        {
            if (m_vec3TargetRot != value)
            {
                m_vec3TargetRot = value;
                m_bTargetRotDirty = true;
            }
        }
    }

    public int smoothRotTime
    {
        get;
        set;
    }

    public int sortingOrder
    {
        get 
        {
            return m_meshRenderer.sortingOrder;
        }
        set 
        {
            m_meshRenderer.sortingOrder = value;
        }
    }

    /// <summary>
    /// Turning on loads the shared flash curve once for all entities and records its last key time.
    /// It then switches every body material to the fill shader at the curve's start value and
    /// resets the timer. Turning off switches the materials back to the plain skeleton shader.
    /// Setting true while already on only resets the timer and fill value, so a repeated hit
    /// restarts the flash.
    /// </summary>
    public bool colorFillEnable
    {
        get { return m_bColorFillEnable; }
        set
        {
            if (m_bColorFillEnable != value)
            {
                m_bColorFillEnable = value;
                if (m_bColorFillEnable == true)
                {
                    if (ms_colorFillCurve == null)
                    {
                        AssetObj assetObj = Singleton<AssetManager>.Get().CreateObject("Main/Battle/DamageNumber/ColorFillCurve.prefab", typeof(GameObject), false, false);
                        if (assetObj.gameObject != null)
                        {
                            ms_colorFillCurve = assetObj.gameObject.GetComponent<CustomCurve>();
                            int nMaxTimeIdx = ms_colorFillCurve.curve0.length - 1;
                            ms_fMaxColorFillTime = ms_colorFillCurve.curve0[nMaxTimeIdx].time;
                        }
                        else
                        {
                            // Without the curve there is no flash; the next enable tries again.
                            m_bColorFillEnable = false;
                            return;
                        }
                    }
                    m_fCurrColorFillTime = 0;
                    float fCurve = ms_colorFillCurve.curve0.Evaluate(m_fCurrColorFillTime);
                    Material[] arrMaterial = m_skeletonAnimation.meshRenderer.materials;
                    if (arrMaterial != null)
                    {
                        for (int i = 0; i < arrMaterial.Length; i++)
                        {
                            arrMaterial[i].shader = Shader.Find("Spine/Skeleton Fill");
                            arrMaterial[i].SetFloat("_FillPhase", fCurve);
                        }
                    }
                }
                else
                {
                    Material[] arrMaterial = m_skeletonAnimation.meshRenderer.materials;
                    if (arrMaterial != null)
                    {
                        for (int i = 0; i < arrMaterial.Length; i++)
                        {
                            arrMaterial[i].shader = Shader.Find("Spine/Skeleton");
                        }
                    }
                }
            }
            else
            {
                if (m_bColorFillEnable == true)
                {
                    m_fCurrColorFillTime = 0;
                    float fCurve = ms_colorFillCurve.curve0.Evaluate(m_fCurrColorFillTime);
                    Material[] arrMaterial = m_skeletonAnimation.meshRenderer.materials;
                    if (arrMaterial != null)
                    {
                        for (int i = 0; i < arrMaterial.Length; i++)
                        {
                            arrMaterial[i].SetFloat("_FillPhase", fCurve);
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Returns the named bone's x and y times 100 as integers, with z zero; a bone at (1.25, -0.5)
    /// gives (125, -50). An unknown name logs an error and returns zero.
    /// </summary>
    public Vector3Int GetBonePos(string a_strBoneName)
    {
        Vector3Int pos = new Vector3Int(0, 0, 0);
        Bone bone = m_skeletonAnimation.Skeleton.FindBone(a_strBoneName);
        if (bone != null)
        {
            return Vector3Int.FromVector3(new Vector3(bone.x * 100.0f, bone.y * 100.0f));
        }
        else
        {
            Logger.Error("动画不存在{0}的槽位", a_strBoneName);
        }
        return pos;
    }

    /// <summary>
    /// Updates the skeleton with a zero delta so the pose is current, then returns the bounding
    /// width and height times 10000, truncated to int; a width of 1.23456 gives 12345. The box
    /// origin x and y are dropped.
    /// </summary>
    public Vector3Int GetBounds()
    {
        Vector3Int size = new Vector3Int(0, 0, 0);
        m_skeletonAnimation.Update(0);
        float x = 0.0f;
        float y = 0.0f;
        float w = 0.0f;
        float h = 0.0f;
        float[] vertexBuffer = null;
        m_skeletonAnimation.Skeleton.GetBounds(out x, out y, out w, out h, ref vertexBuffer);
        size.x = (int)(w * 10000.0f);
        size.y = (int)(h * 10000.0f);
        size.z = 0;
        return size;
    }

    /// <summary>
    /// Called from InitGraph with the dirty flag forced, and from every UpdateGraph once the graph
    /// is built.
    /// </summary>
    protected void _UpdateTransform()
    {
        if (m_bTargetRotDirty == true)
        {
            // SmoothDamp carries its velocity in m_vec3RotVelocity between calls, so that field
            // must persist for the easing to stay smooth.
            Vector3 tempRot = Vector3.SmoothDamp(m_vec3Rot.ToVector3(), m_vec3TargetRot.ToVector3(),
                ref m_vec3RotVelocity, smoothRotTime / Utility.floatRate);
            // Snaps once the squared distance is at most 4, that is within 2 degrees overall;
            // (88,0,0) against (90,0,0) gives 4 and snaps. Going through the rot setter marks the
            // transform dirty, so the block below applies the new angle in the same call.
            if ((tempRot - m_vec3TargetRot.ToVector3()).sqrMagnitude <= 4.0f)
            {
                m_bTargetRotDirty = false;
                rot = m_vec3TargetRot;
            }
            else
            {
                rot = Vector3Int.FromVector3(tempRot);
            }
        }

        if (m_bTransformDirty == true)
        {
            // Rotation goes on the prefab instance only, while scale and position go on the root,
            // so SceneUIRoot follows position and scale but not rotation.
            m_objEntity.transform.localRotation = Quaternion.Euler(m_vec3Rot.ToVector3());
            m_objRoot.transform.localScale = m_vec3Scale.ToVector3();
            m_objRoot.transform.localPosition = m_vec3Pos.ToVector3();
            m_objSceneUIRoot.transform.localScale = m_vec3UIScale.ToVector3() * 0.01f;

            m_bTransformDirty = false;
        }
    }

    /// <summary>
    /// Assigns rather than adds the handler, so each set replaces the previous listener; it does
    /// nothing while there is no skeleton.
    /// </summary>
    public AnimationState.TrackEntryEventDelegate onSpineEvent
    {
        set
        {
            if (m_skeletonAnimation != null)
            {
                m_skeletonAnimation.state.Event = value;
            }
        }
    }

    /// <summary>
    /// Sets loop and timeScale first, then switches the animation. A new name crossfades over 0.2
    /// from the current one, the same name is restarted by clearing it and setting it again, and an
    /// unknown name clears the animation. For a one-shot play, a_call runs on Complete; a looping
    /// play clears Complete, which drops the callback of any earlier one-shot.
    /// </summary>
    public void PlayAnim(string a_strAnimName, bool a_bLoop = true, float a_fTimeScale = 1.0f, D2.OnEffectFinished a_call = null)
    {
        if (m_bGraphInited == false)
        {
            return;
        }

        if (m_skeletonAnimation != null)
        {
            m_skeletonAnimation.loop = a_bLoop;
            m_skeletonAnimation.timeScale = a_fTimeScale;

            if (IsAnimClipValid(a_strAnimName) == true)
            {
                if (m_skeletonAnimation.AnimationName != a_strAnimName)
                {
                    //设置切换动画的混合时间
                    SetAnimMix(m_skeletonAnimation.AnimationName, a_strAnimName, 0.2f);

                    m_skeletonAnimation.AnimationName = a_strAnimName;
                }
                else
                {
                    //再次设置同名字动画，让spine动画强制重新刷新
                    m_skeletonAnimation.AnimationName = string.Empty;
                    m_skeletonAnimation.AnimationName = a_strAnimName;
                }

                var state = m_skeletonAnimation.AnimationState;

                AnimationState.TrackEntryDelegate trackComplete = delegate (TrackEntry trackEntry)
                {
                    if (a_call != null)
                    {
                        a_call();
                    }
                };

                if (a_bLoop == false)
                {
                    // Complete is replaced, not added to, so only the latest one-shot call's
                    // callback can fire.
                    state.Complete = trackComplete;
                }
                else
                {
                    state.Complete = null;
                }
            }
            else
            {
                m_skeletonAnimation.AnimationName = null;
            }
        }
    }

    public void PlayDefaultAnim()
    {
        if (m_bGraphInited == false)
        {
            return;
        }

        // Plays "idle" looping at speed 1 with no callback.
        PlayAnim("idle");
    }

    /// <summary>
    /// Stores the current speed and sets it to zero. ResumeAnim restores the stored value and then
    /// resets it to 1, so a Resume without a Pause before it sets the speed to 1.
    /// </summary>
    public void PauseAnim()
    {
        if (m_bGraphInited == false)
        {
            return;
        }

        if (m_skeletonAnimation != null)
        {
            m_fAnimTimeScale = m_skeletonAnimation.timeScale;
            m_skeletonAnimation.timeScale = 0.0f;
        }
    }

    public void ResumeAnim()
    {
        if (m_bGraphInited == false)
        {
            return;
        }

        if (m_skeletonAnimation != null)
        {
            m_skeletonAnimation.timeScale = m_fAnimTimeScale;
            m_fAnimTimeScale = 1.0f;
        }
    }

    /// <summary>
    /// Returns false before InitGraph succeeds, for null or empty names, and for names not in the
    /// skeleton data.
    /// </summary>
    public bool IsAnimClipValid(string a_strAnimName)
    {
        if (m_bGraphInited == true && m_skeletonAnimation != null && m_skeletonAnimation.skeleton != null)
        {
            if (string.IsNullOrEmpty(a_strAnimName) == false)
            {
                var anim = m_skeletonAnimation.skeleton.data.FindAnimation(a_strAnimName);
                return anim != null;
            }
        }

        return false;
    }

    /// <summary>
    /// Returns the Spine clip duration in seconds times Utility.intRate, truncated; 0 when the
    /// graph is not ready or the clip is missing.
    /// </summary>
    public int GetAnimDuration(string a_strAnimName)
    {
        if (m_bGraphInited == true && m_skeletonAnimation != null && m_skeletonAnimation.skeleton != null)
        {
            var anim = m_skeletonAnimation.skeleton.data.FindAnimation(a_strAnimName);
            if (anim != null)
            {
                return (int)(anim.duration * Utility.intRate);
            }
        }

        return 0;
    }

    /// <summary>
    /// Spawns an Animator-driven effect under the root at the given local transform and plays the
    /// named state. The effect counts its own "LoopEnd" events: with a count of 2, the first event
    /// replays the state and the second hides and releases it. A count of 0 or 1 releases on the
    /// first event. Returns the current layer-0 state length times Utility.floatRate, or 0 when the
    /// prefab did not load.
    /// </summary>
    public int PlayPar(string a_strParPath, string a_strParName, int a_nLoopCount, Vector3Int a_pos, Vector3Int a_scale, Vector3Int a_rot)
    {
        AssetObj asset = Singleton<AssetManager>.Get().CreateObject(a_strParPath, typeof(GameObject), true, false);
        if (asset.gameObject != null)
        {
            asset.gameObject.SetActive(true);
            asset.gameObject.transform.SetParent(m_objRoot.transform, false);
            asset.gameObject.transform.localPosition = a_pos.ToVector3();
            asset.gameObject.transform.localScale = a_scale.ToVector3();
            asset.gameObject.transform.localRotation = Quaternion.Euler(a_rot.ToVector3());

            Animator animator = asset.gameObject.GetComponent<Animator>();

            animator.Play(a_strParName);

            // A local copy that the closure decrements, so each spawned effect keeps its own
            // remaining count.
            int nLoopCount = a_nLoopCount;

            AnimEventProcessor eventProcessor = asset.gameObject.GetComponent<AnimEventProcessor>();
            eventProcessor.onEvent = (a_strName) =>
            {
                if (a_strName == "LoopEnd")
                {
                    nLoopCount--;
                    if (nLoopCount <= 0)
                    {
                        asset.gameObject.SetActive(false);
                        Singleton<AssetManager>.Get().DestroyObject(asset);
                    }
                    else
                    {
                        animator.Play(a_strParName);
                    }
                }
            };
            float duration = animator.GetCurrentAnimatorStateInfo(0).length;

            return (int)(duration * Utility.floatRate);
        }
        return 0;
    }

    public void OnComplete(TrackEntry trackEntry)
    {

    }

    /// <summary>
    /// Spawns a Spine effect under the root, ticked by UpdateGraph through m_listSkeleton. A loop
    /// count of zero or less loops until the track is interrupted or ended; any positive count, 3
    /// included, plays once. A non-empty a_strUserData registers the object under that key unless
    /// the key is already taken. Returns the clip duration times Utility.floatRate; a prefab
    /// without a usable skeleton is released and 0 is returned.
    /// </summary>
    public virtual int PlayParSpine(string a_strParPath, string a_strAnimationName, int a_nLoopCount, Vector3Int a_pos, Vector3Int a_scale, float a_fTimeScale = 1.0f, string a_strUserData = "")
    {
        AssetObj asset = Singleton<AssetManager>.Get().CreateObject(a_strParPath, typeof(GameObject), true, false);
        if (asset.gameObject != null)
        {
            bool bLoop = false;
            asset.gameObject.SetActive(true);
            asset.gameObject.transform.SetParent(m_objRoot.transform, false);
            asset.gameObject.transform.localPosition = a_pos.ToVector3();
            asset.gameObject.transform.localScale = a_scale.ToVector3();
            if (a_nLoopCount <= 0)
            {
                bLoop = true;
            }
            else if (a_nLoopCount == 1)
            {
                bLoop = false;
            }
            else
            {
                bLoop = false;
            }


            MeshRenderer meshRenderer = asset.gameObject.GetComponent<MeshRenderer>();
            // Takes the body's current sorting order; later changes to sortingOrder do not reach
            // effects already spawned.
            meshRenderer.sortingOrder = sortingOrder;

            SkeletonAnimation skeletonPar = asset.gameObject.GetComponent<SkeletonAnimation>();
            if (skeletonPar != null && skeletonPar.skeleton != null)
            {
                skeletonPar.loop = bLoop;
                skeletonPar.timeScale = a_fTimeScale;
                skeletonPar.AnimationName = a_strAnimationName;

                var state = skeletonPar.AnimationState;

                AnimationState.TrackEntryDelegate releaseEffect =
                delegate (TrackEntry trackEntry)
                {
                    skeletonPar.AnimationName = string.Empty;
                    m_listSkeleton.Remove(skeletonPar);
                    GameObject objTracked;
                    // The entry is removed only while it still points at this object, so a key
                    // held by another effect survives this cleanup.
                    if (m_dictEffectObjs != null && m_dictEffectObjs.TryGetValue(a_strUserData, out objTracked)
                        && objTracked == asset.gameObject)
                    {
                        m_dictEffectObjs.Remove(a_strUserData);
                    }
                    
                    Singleton<AssetManager>.Get().DestroyObject(asset);
                    Logger.LogEx("battleData", "清除动画数据:{0}", m_listSkeleton.Count);
                };
                // The same cleanup is hooked to interrupt, end and dispose, and to complete only
                // for a one-pass effect, since a looping track completes at every pass end.
                state.Interrupt = releaseEffect;
                state.End = releaseEffect;
                state.Complete = bLoop ? null : releaseEffect;
                state.Dispose = releaseEffect;
                
                m_listSkeleton.Add(skeletonPar);

                if (!string.IsNullOrEmpty(a_strUserData))
                {
                    if (m_dictEffectObjs == null)
                    {
                        m_dictEffectObjs = new Dictionary<string, GameObject>();
                    }
                    if (!m_dictEffectObjs.ContainsKey(a_strUserData))
                    {
                        m_dictEffectObjs.Add(a_strUserData, asset.gameObject);
                    }
                }

                var anim = skeletonPar.skeleton.data.FindAnimation(a_strAnimationName);
                if (anim != null)
                {
                    return (int)(anim.duration * Utility.floatRate);
                }
            }
            else
            {
                Singleton<AssetManager>.Get().DestroyObject(asset);
                return 0;
            }

        }
        return 0;
    }

    /// <summary>
    /// Deactivates only the prefab instance; the root, SceneUIRoot and any effects under the root
    /// stay active.
    /// </summary>
    public void SetEntityHide()
    {
        if (m_objEntity != null)
        {
            m_objEntity.SetActive(false);
        }
    }

    /// <summary>
    /// Loads a buff prefab under the root and, when it has a skeleton, registers it for ticking in
    /// UpdateGraph; clearStateOnDisable makes the skeleton drop its state when the object is
    /// deactivated. The returned object is the handle for PlayBuffSpine and DestroyBuffSpine; a
    /// failed load is released and null is returned.
    /// </summary>
    public AssetObj CreateBuffSpine(string a_strParPath, Vector3Int a_pos, Vector3Int a_scale)
    {
        AssetObj asset = Singleton<AssetManager>.Get().CreateObject(a_strParPath, typeof(GameObject), true, false);
        if (asset.gameObject != null)
        {
            asset.gameObject.SetActive(true);
            asset.gameObject.transform.SetParent(m_objRoot.transform, false);
            asset.gameObject.transform.localPosition = a_pos.ToVector3();
            asset.gameObject.transform.localScale = a_scale.ToVector3();
            SkeletonAnimation skeletonPar = asset.gameObject.GetComponent<SkeletonAnimation>();
            if (skeletonPar != null && skeletonPar.skeleton != null)
            {
                skeletonPar.clearStateOnDisable = true;
                m_listSkeleton.Add(skeletonPar);
            }
            return asset;
        }
        Singleton<AssetManager>.Get().DestroyObject(asset);
        return null;
    }

    /// <summary>
    /// Plays a buff made by CreateBuffSpine, using the same loop-count rule as PlayParSpine. A new
    /// name gets a zero mix, so the change is instant, and the same name is restarted. The skeleton
    /// data and its atlases are then cleared and the component reinitialised. a_call is hooked to
    /// Complete for looping plays too, so a looping buff calls it at the end of each pass.
    /// </summary>
    public void PlayBuffSpine(AssetObj a_obj, string a_strAnimationName, int a_nLoopCount, float a_fTimeScale = 1.0f, D2.OnEffectFinished a_call = null)
    {
        bool bLoop = false;
        if (a_nLoopCount <= 0)
        {
            bLoop = true;
        }
        else if (a_nLoopCount == 1)
        {
            bLoop = false;
        }
        else
        {
            bLoop = false;
        }

        MeshRenderer meshRenderer = a_obj.gameObject.GetComponent<MeshRenderer>();
        meshRenderer.sortingOrder = sortingOrder;

        SkeletonAnimation skeletonPar = a_obj.gameObject.GetComponent<SkeletonAnimation>();
        if (skeletonPar != null && skeletonPar.skeleton != null)
        {
            skeletonPar.loop = bLoop;
            skeletonPar.timeScale = a_fTimeScale;
            if (skeletonPar.AnimationName != a_strAnimationName)
            {
                //设置切换动画的混合时间
                string fromAnim = skeletonPar.AnimationName;
                string toAnim = a_strAnimationName;

                if (!string.IsNullOrEmpty(fromAnim) && !string.IsNullOrEmpty(toAnim))
                {
                    AnimationStateData animStateData = skeletonPar.skeletonDataAsset.GetAnimationStateData();
                    Animation animFrom = skeletonPar.skeleton.data.FindAnimation(fromAnim);
                    Animation animTo = skeletonPar.skeleton.data.FindAnimation(toAnim);
                    if (animFrom != null && animTo != null)
                    {
                        animStateData.SetMix(animFrom, animTo, 0.0f);
                    }
                }
                skeletonPar.AnimationName = a_strAnimationName;
            }
            else
            {
                //再次设置同名字动画，让spine动画强制重新刷新
                skeletonPar.AnimationName = string.Empty;
                skeletonPar.AnimationName = a_strAnimationName;
            }

            if (skeletonPar.skeletonDataAsset != null)
            {
                foreach (AtlasAsset atlasAsset in skeletonPar.skeletonDataAsset.atlasAssets)
                {
                    if (atlasAsset != null)
                    {
                        atlasAsset.Clear();
                    }
                }
                skeletonPar.skeletonDataAsset.Clear();
            }

            skeletonPar.Initialize(true);

            // The state is read after Initialize, so the handler goes onto the state that
            // Initialize left in place.
            var state = skeletonPar.AnimationState;

            AnimationState.TrackEntryDelegate trackComplete = delegate (TrackEntry trackEntry)
            {
                if (a_call != null)
                {
                    a_call();
                }
            };

            state.Complete = trackComplete;
        }
    }

    /// <summary>
    /// Takes the buff off the tick list and clears its animation before the asset is released.
    /// </summary>
    public void DestroyBuffSpine(AssetObj a_obj)
    {
        SkeletonAnimation skeletonPar = a_obj.gameObject.GetComponent<SkeletonAnimation>();
        if (skeletonPar != null && skeletonPar.skeleton != null)
        {
            m_listSkeleton.Remove(skeletonPar);
            skeletonPar.AnimationName = string.Empty;
        }
        Singleton<AssetManager>.Get().DestroyObject(a_obj);
    }

    /// <summary>
    /// Time of the last key on the shared flash curve; static like the curve, so it is read once
    /// for all entities.
    /// </summary>
    protected static float ms_fMaxColorFillTime = 0;

    protected D2Scene m_scene;
    protected bool m_bGraphInited = false;
    protected GameObject m_objRoot;
    protected GameObject m_objSceneUIRoot;
    protected AssetObj m_assetEntity;
    protected GameObject m_objEntity;

    protected Vector3Int m_vec3Pos = Vector3Int.zero;
    protected Vector3Int m_vec3Scale = Vector3Int.one;
    protected Vector3Int m_vec3Rot = Vector3Int.zero;

    /// <summary>
    /// Starts true so the first _UpdateTransform applies the default values.
    /// </summary>
    protected bool m_bTransformDirty = true;
    protected Vector3Int m_vec3UIScale = Vector3Int.one;

    protected bool m_bTargetRotDirty = false;
    protected Vector3Int m_vec3TargetRot = Vector3Int.zero;
    protected Vector3 m_vec3RotVelocity = Vector3.zero;

    /// <summary>
    /// Speed saved by PauseAnim for ResumeAnim.
    /// </summary>
    protected float m_fAnimTimeScale = 1.0f;

    protected SkeletonAnimation m_skeletonAnimation;

    protected MeshRenderer m_meshRenderer;

    protected bool m_bColorFillEnable = false;
    protected float m_fCurrColorFillTime = 0;

    protected SkeletonAnimation m_skeletonPar;
    /// <summary>
    /// Effect and buff skeletons ticked by UpdateGraph; the list is created in InitGraph, so
    /// effects are registered only after it.
    /// </summary>
    protected List<SkeletonAnimation> m_listSkeleton;
    /// <summary>
    /// Spawned Spine effects by user-data key, created on the first keyed effect; the first effect
    /// under a key keeps it until its own cleanup.
    /// </summary>
    protected Dictionary<string, GameObject> m_dictEffectObjs;  
    /// <summary>
    /// Loaded by the first colorFillEnable that needs it and shared by every entity.
    /// </summary>
    protected static CustomCurve ms_colorFillCurve;
}
