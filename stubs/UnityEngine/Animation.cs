// Stand-in for the Unity engine's animator: a controller's clips are its states (by clip name),
// each with a length and animation events. Nothing is posed; playing a state only runs its clock
// and sends its events to the object's scripts.
using System.Reflection;

namespace UnityEngine
{
    public class AnimationEvent
    {
        public float time;
        public string functionName;
        public string stringParameter;
    }

    public class AnimationClip : Object
    {
        public float length;
        public AnimationEvent[] events = new AnimationEvent[0];
    }

    public class RuntimeAnimatorController : Object
    {
        public AnimationClip[] animationClips = new AnimationClip[0];
    }

    public struct AnimatorStateInfo
    {
        public float length { get; internal set; }
    }

    /// <summary>
    /// A MonoBehaviour here so that the stand-in's frame loop advances it each frame, as the engine
    /// does. A state plays once and holds its end; Play starts it again from 0.
    /// </summary>
    public class Animator : MonoBehaviour
    {
        public RuntimeAnimatorController runtimeAnimatorController;
        public float speed = 1f;
        private AnimationClip m_clip;
        private float m_fTime;
        private int m_nPlayCount;

        public void Play(string a_strStateName)
        {
            AnimationClip clip = null;
            if (runtimeAnimatorController != null)
            {
                clip = System.Array.Find(runtimeAnimatorController.animationClips, c => c.name == a_strStateName);
            }
            if (clip == null)
            {
                Debug.LogWarningFormat("Animator.GotoState: State could not be found: {0}", a_strStateName);
                return;
            }
            m_clip = clip;
            m_fTime = 0f;
            m_nPlayCount++;
        }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int a_nLayerIndex)
        {
            return new AnimatorStateInfo { length = m_clip != null ? m_clip.length : 0f };
        }

        /// <summary>
        /// Sends the events passed over; a Play from an event ends this step.
        /// </summary>
        public void Update(float a_fDeltaTime)
        {
            if (m_clip == null)
            {
                return;
            }
            float old = m_fTime;
            m_fTime = Mathf.Min(m_fTime + a_fDeltaTime * speed, m_clip.length);
            int playCount = m_nPlayCount;
            foreach (AnimationEvent evt in m_clip.events)
            {
                if (evt.time > old && evt.time <= m_fTime)
                {
                    _Send(evt);
                    if (playCount != m_nPlayCount)
                    {
                        return;
                    }
                }
            }
        }

        private void Update()
        {
            Update(Time.deltaTime);
        }

        private void _Send(AnimationEvent a_event)
        {
            const BindingFlags flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            foreach (Component comp in gameObject.m_listComponents.ToArray())
            {
                if (!(comp is MonoBehaviour))
                {
                    continue;
                }
                MethodInfo method = comp.GetType().GetMethod(a_event.functionName, flags, null, new[] { typeof(string) }, null);
                if (method != null)
                {
                    method.Invoke(comp, new object[] { a_event.stringParameter });
                    continue;
                }
                method = comp.GetType().GetMethod(a_event.functionName, flags, null, System.Type.EmptyTypes, null);
                if (method != null)
                {
                    method.Invoke(comp, null);
                }
            }
        }
    }
}
