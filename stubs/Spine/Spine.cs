// Stand-in for the Spine runtime (spine-csharp): skeleton data as the asset supplies it, skeletons
// with bones, and an animation state that advances track time and raises its track events. Nothing
// is posed or drawn; animations carry only a name and a duration.
using System;
using System.Collections.Generic;

namespace Spine
{
    public class Animation
    {
        public string name;
        public float duration;

        private Animation()
        {
        }

        public Animation(string a_strName, float a_fDuration)
        {
            name = a_strName;
            duration = a_fDuration;
        }
    }

    public class BoneData
    {
        public string name;
        public float x;
        public float y;

        private BoneData()
        {
        }

        public BoneData(string a_strName, float a_fX, float a_fY)
        {
            name = a_strName;
            x = a_fX;
            y = a_fY;
        }
    }

    /// <summary>
    /// What a skeleton file holds: bones, animations and the bounds of the setup pose.
    /// </summary>
    public class SkeletonData
    {
        public List<BoneData> bones = new List<BoneData>();
        public List<Animation> animations = new List<Animation>();
        public float x;
        public float y;
        public float width;
        public float height;

        public Animation FindAnimation(string a_strName)
        {
            if (a_strName == null)
            {
                throw new ArgumentNullException("animationName");
            }
            return animations.Find(a => a.name == a_strName);
        }
    }

    public class Bone
    {
        public readonly BoneData data;
        public float x;
        public float y;

        public Bone(BoneData a_data)
        {
            data = a_data;
            SetToSetupPose();
        }

        public void SetToSetupPose()
        {
            x = data.x;
            y = data.y;
        }
    }

    public class Skeleton
    {
        public SkeletonData data;
        public List<Bone> bones = new List<Bone>();

        public Skeleton(SkeletonData a_data)
        {
            data = a_data;
            foreach (BoneData bone in a_data.bones)
            {
                bones.Add(new Bone(bone));
            }
        }

        public Bone FindBone(string a_strName)
        {
            return bones.Find(b => b.data.name == a_strName);
        }

        public void SetToSetupPose()
        {
            foreach (Bone bone in bones)
            {
                bone.SetToSetupPose();
            }
        }

        /// <summary>
        /// The setup pose's bounds as the data gives them; the vertex buffer is left alone.
        /// </summary>
        public void GetBounds(out float a_x, out float a_y, out float a_fWidth, out float a_fHeight, ref float[] a_vertexBuffer)
        {
            a_x = data.x;
            a_y = data.y;
            a_fWidth = data.width;
            a_fHeight = data.height;
        }
    }

    public class AnimationStateData
    {
        public readonly SkeletonData skeletonData;
        public float defaultMix;
        private readonly Dictionary<KeyValuePair<Animation, Animation>, float> m_dictMix = new Dictionary<KeyValuePair<Animation, Animation>, float>();

        public AnimationStateData(SkeletonData a_skeletonData)
        {
            skeletonData = a_skeletonData;
        }

        /// <summary>
        /// Null animations are accepted here and by GetMix, where Spine throws
        /// ArgumentNullException for either one.
        /// </summary>
        public void SetMix(Animation a_from, Animation a_to, float a_fDuration)
        {
            m_dictMix[new KeyValuePair<Animation, Animation>(a_from, a_to)] = a_fDuration;
        }

        public float GetMix(Animation a_from, Animation a_to)
        {
            float duration;
            return m_dictMix.TryGetValue(new KeyValuePair<Animation, Animation>(a_from, a_to), out duration) ? duration : defaultMix;
        }
    }

    public class Event
    {
        public string name;
    }

    public class TrackEntry
    {
        public Animation Animation { get; internal set; }
        public int TrackIndex { get; internal set; }
        public bool Loop { get; internal set; }
        /// <summary>
        /// TrackTime can only be set inside this assembly here, while Spine gives TrackTime, Loop
        /// and MixDuration public setters.
        /// </summary>
        public float TrackTime { get; internal set; }
        public float MixDuration { get; internal set; }
        internal float m_fMixTime;
        internal TrackEntry m_mixingFrom;
        internal bool m_bCompleted;
    }

    /// <summary>
    /// One entry per track. Replacing an entry interrupts it; it ends when the mix into the new
    /// one is over (at once without a mix). Events are queued and raised in order once the call
    /// that caused them is done, so handlers may change the state.
    /// </summary>
    public class AnimationState
    {
        public delegate void TrackEntryDelegate(TrackEntry trackEntry);
        public delegate void TrackEntryEventDelegate(TrackEntry trackEntry, Event e);

        public TrackEntryDelegate Start;
        public TrackEntryDelegate Interrupt;
        public TrackEntryDelegate End;
        public TrackEntryDelegate Dispose;
        public TrackEntryDelegate Complete;
        /// <summary>
        /// This stub never raises Event, because its animations carry no timelines; in Spine, key
        /// events come from Apply.
        /// </summary>
        public TrackEntryEventDelegate Event;

        private enum EQueued
        {
            Start,
            Interrupt,
            End,
            Dispose,
            Complete,
        }

        private readonly AnimationStateData m_data;
        private readonly List<TrackEntry> m_listTracks = new List<TrackEntry>();
        private readonly List<KeyValuePair<EQueued, TrackEntry>> m_listQueue = new List<KeyValuePair<EQueued, TrackEntry>>();
        private bool m_bDraining;

        public AnimationState(AnimationStateData a_data)
        {
            m_data = a_data;
        }

        public AnimationStateData Data
        {
            get { return m_data; }
        }

        public TrackEntry GetCurrent(int a_nTrackIndex)
        {
            return a_nTrackIndex < m_listTracks.Count ? m_listTracks[a_nTrackIndex] : null;
        }

        public TrackEntry SetAnimation(int a_nTrackIndex, string a_strName, bool a_bLoop)
        {
            Animation animation = m_data.skeletonData.FindAnimation(a_strName);
            if (animation == null)
            {
                throw new ArgumentException("Animation not found: " + a_strName, "animationName");
            }
            return SetAnimation(a_nTrackIndex, animation, a_bLoop);
        }

        public TrackEntry SetAnimation(int a_nTrackIndex, Animation a_animation, bool a_bLoop)
        {
            while (m_listTracks.Count <= a_nTrackIndex)
            {
                m_listTracks.Add(null);
            }
            TrackEntry entry = new TrackEntry { Animation = a_animation, TrackIndex = a_nTrackIndex, Loop = a_bLoop };
            TrackEntry current = m_listTracks[a_nTrackIndex];
            if (current != null)
            {
                _EndMixingFrom(current);
                _Queue(EQueued.Interrupt, current);
                entry.MixDuration = m_data.GetMix(current.Animation, a_animation);
                if (entry.MixDuration > 0f)
                {
                    entry.m_mixingFrom = current;
                }
                else
                {
                    _Queue(EQueued.End, current);
                    _Queue(EQueued.Dispose, current);
                }
            }
            m_listTracks[a_nTrackIndex] = entry;
            _Queue(EQueued.Start, entry);
            _Drain();
            return entry;
        }

        public void ClearTrack(int a_nTrackIndex)
        {
            TrackEntry current = GetCurrent(a_nTrackIndex);
            if (current != null)
            {
                m_listTracks[a_nTrackIndex] = null;
                _EndMixingFrom(current);
                _Queue(EQueued.End, current);
                _Queue(EQueued.Dispose, current);
                _Drain();
            }
        }

        public void ClearTracks()
        {
            for (int i = 0; i < m_listTracks.Count; i++)
            {
                ClearTrack(i);
            }
        }

        /// <summary>
        /// Advances every track. Complete is raised when a pass ends: once for a one-shot entry,
        /// which then holds its last frame, and at each loop end for a looping one.
        /// </summary>
        public void Update(float a_fDelta)
        {
            foreach (TrackEntry entry in m_listTracks.ToArray())
            {
                if (entry == null)
                {
                    continue;
                }
                TrackEntry from = entry.m_mixingFrom;
                if (from != null)
                {
                    entry.m_fMixTime += a_fDelta;
                    if (entry.m_fMixTime >= entry.MixDuration)
                    {
                        _EndMixingFrom(entry);
                    }
                }
                float old = entry.TrackTime;
                entry.TrackTime += a_fDelta;
                float duration = entry.Animation.duration;
                if (entry.Loop && duration > 0f)
                {
                    if (Math.Floor(entry.TrackTime / duration) > Math.Floor(old / duration))
                    {
                        // This stub queues Complete in Update and raises it in the drain that
                        // follows. Spine queues Complete while applying the track in Apply, which
                        // this stub does not have, so no pose is ever applied.
                        _Queue(EQueued.Complete, entry);
                    }
                }
                else if (!entry.m_bCompleted && entry.TrackTime >= duration)
                {
                    entry.m_bCompleted = true;
                    _Queue(EQueued.Complete, entry);
                }
            }
            _Drain();
        }

        private void _EndMixingFrom(TrackEntry a_entry)
        {
            TrackEntry from = a_entry.m_mixingFrom;
            if (from != null)
            {
                a_entry.m_mixingFrom = null;
                _Queue(EQueued.End, from);
                _Queue(EQueued.Dispose, from);
            }
        }

        private void _Queue(EQueued a_type, TrackEntry a_entry)
        {
            m_listQueue.Add(new KeyValuePair<EQueued, TrackEntry>(a_type, a_entry));
        }

        private void _Drain()
        {
            if (m_bDraining)
            {
                return;
            }
            m_bDraining = true;
            try
            {
                while (m_listQueue.Count > 0)
                {
                    KeyValuePair<EQueued, TrackEntry> item = m_listQueue[0];
                    m_listQueue.RemoveAt(0);
                    TrackEntryDelegate handler = null;
                    switch (item.Key)
                    {
                        case EQueued.Start: handler = Start; break;
                        case EQueued.Interrupt: handler = Interrupt; break;
                        case EQueued.End: handler = End; break;
                        case EQueued.Dispose: handler = Dispose; break;
                        case EQueued.Complete: handler = Complete; break;
                    }
                    if (handler != null)
                    {
                        handler(item.Value);
                    }
                }
            }
            finally
            {
                m_bDraining = false;
            }
        }
    }

    public class AtlasPage
    {
        public string name;
        public object rendererObject;
    }
}
