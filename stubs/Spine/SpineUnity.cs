// Stand-in for the Spine runtime's Unity components (spine-unity): the data and atlas assets, and
// SkeletonRenderer/SkeletonAnimation, which build a skeleton and an animation state from the data
// asset. Nothing is drawn; the renderer's materials are the atlas pages'.
using System.Collections.Generic;
using UnityEngine;

namespace Spine.Unity
{
    public class AtlasAsset : ScriptableObject
    {
        public Material[] materials = new Material[0];
        private AtlasPage[] m_pages;

        /// <summary>
        /// One page per material, loaded on first use and again after Clear.
        /// </summary>
        public AtlasPage[] GetPages()
        {
            if (m_pages == null)
            {
                m_pages = new AtlasPage[materials.Length];
                for (int i = 0; i < materials.Length; i++)
                {
                    m_pages[i] = new AtlasPage { name = materials[i].name, rendererObject = materials[i] };
                }
            }
            return m_pages;
        }

        public void Clear()
        {
            m_pages = null;
        }
    }

    /// <summary>
    /// skeletonData stands for the skeleton file; it is loaded on first use and again after Clear,
    /// with a fresh AnimationStateData (so mixes set before Clear are gone).
    /// </summary>
    public class SkeletonDataAsset : ScriptableObject
    {
        public AtlasAsset[] atlasAssets = new AtlasAsset[0];
        public SkeletonData skeletonData;
        private SkeletonData m_loaded;
        private AnimationStateData m_stateData;

        public SkeletonData GetSkeletonData(bool a_bQuiet)
        {
            if (m_loaded == null && skeletonData != null)
            {
                m_loaded = skeletonData;
                m_stateData = new AnimationStateData(m_loaded);
            }
            return m_loaded;
        }

        public AnimationStateData GetAnimationStateData()
        {
            GetSkeletonData(false);
            return m_stateData;
        }

        public void Clear()
        {
            m_loaded = null;
            m_stateData = null;
        }
    }

    public class MeshGenerator
    {
    }

    [RequireComponent(typeof(MeshRenderer))]
    public class SkeletonRenderer : MonoBehaviour
    {
        public SkeletonDataAsset skeletonDataAsset;
        public string initialSkinName;
        public bool clearStateOnDisable;
        public MeshRenderer meshRenderer;
        public Skeleton skeleton;
        public bool valid;

        public Skeleton Skeleton
        {
            get
            {
                Initialize(false);
                return skeleton;
            }
        }

        /// <summary>
        /// Builds the skeleton from the data asset; without data it stays invalid and null.
        /// </summary>
        public virtual void Initialize(bool a_bOverwrite)
        {
            if (valid && !a_bOverwrite)
            {
                return;
            }
            valid = false;
            skeleton = null;
            meshRenderer = GetComponent<MeshRenderer>();
            SkeletonData data = skeletonDataAsset != null ? skeletonDataAsset.GetSkeletonData(false) : null;
            if (data == null)
            {
                return;
            }
            List<Material> materials = new List<Material>();
            foreach (AtlasAsset atlas in skeletonDataAsset.atlasAssets)
            {
                foreach (AtlasPage page in atlas.GetPages())
                {
                    materials.Add((Material)page.rendererObject);
                }
            }
            if (materials.Count > 0)
            {
                meshRenderer.materials = materials.ToArray();
            }
            skeleton = new Skeleton(data);
            valid = true;
        }

        public virtual void ClearState()
        {
            if (skeleton != null)
            {
                skeleton.SetToSetupPose();
            }
        }

        /// <summary>
        /// Each instance builds its own skeleton when it wakes (the engine stand-in's Instantiate
        /// copies every field, the prefab's built state too).
        /// </summary>
        protected virtual void Awake()
        {
            Initialize(true);
        }

        protected virtual void OnDisable()
        {
            if (clearStateOnDisable && valid)
            {
                ClearState();
            }
        }
    }

    /// <summary>
    /// Plays AnimationName on track 0. Nothing advances it but Update(deltaTime), scaled by
    /// timeScale.
    /// </summary>
    public class SkeletonAnimation : SkeletonRenderer
    {
        public AnimationState state;
        public bool loop;
        public float timeScale = 1f;
        [SerializeField]
        protected string _animationName;

        public AnimationState AnimationState
        {
            get
            {
                Initialize(false);
                return state;
            }
        }

        /// <summary>
        /// Setting the name already set does nothing; null or empty clears track 0.
        /// </summary>
        public string AnimationName
        {
            get
            {
                if (!valid)
                {
                    return _animationName;
                }
                TrackEntry entry = state.GetCurrent(0);
                return entry == null ? null : entry.Animation.name;
            }
            set
            {
                if (_animationName == value)
                {
                    return;
                }
                _animationName = value;
                if (!valid)
                {
                    return;
                }
                if (string.IsNullOrEmpty(value))
                {
                    state.ClearTrack(0);
                }
                else
                {
                    state.SetAnimation(0, value, loop);
                }
            }
        }

        /// <summary>
        /// A new state starts the stored AnimationName; the old state is dropped without events.
        /// </summary>
        public override void Initialize(bool a_bOverwrite)
        {
            if (valid && !a_bOverwrite)
            {
                return;
            }
            base.Initialize(a_bOverwrite);
            state = null;
            if (!valid)
            {
                return;
            }
            state = new AnimationState(skeletonDataAsset.GetAnimationStateData());
            if (!string.IsNullOrEmpty(_animationName))
            {
                state.SetAnimation(0, _animationName, loop);
            }
        }

        public virtual void Update(float a_fDeltaTime)
        {
            if (valid)
            {
                state.Update(a_fDeltaTime * timeScale);
            }
        }

        public override void ClearState()
        {
            base.ClearState();
            if (state != null)
            {
                state.ClearTracks();
            }
        }
    }
}

namespace Spine.Unity.Playables
{
    // Spine's Timeline support; imported by the project, whose code uses nothing from it.
}
