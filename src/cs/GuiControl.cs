/*
 * Show and Hide first stop any running effect, then _Play either starts a timed effect or finishes
 * at once. A timed effect is a countdown from its timeline's duration that Update runs down each
 * frame, and when it reaches zero Update finishes it. Finishing deactivates the GameObject after a
 * hide and runs the stored callback once.
 */
using UnityEngine;
using UnityEngine.Events;

namespace cs
{
    /// <summary>
    /// Base of the UI controls. Its GuiObject hands itself over in Initialize. Show and Hide can
    /// play the control's show or hide effect; the object is deactivated once hiding ends.
    /// </summary>
    public class GuiControl : MonoBehaviour
    {
        public int userDataInt = 0;
        public string userDataString = string.Empty;

        [SerializeField]
        private GuiEffect m_showEffect = null;
        [SerializeField]
        private GuiEffect m_hideEffect = null;

        private GuiObject m_owner = null;
        private GuiEffect m_playing = null;
        /// <summary>
        /// Seconds left of the playing effect; Update subtracts Time.deltaTime each frame.
        /// </summary>
        private float m_fPlayTime = 0f;
        private bool m_bHiding = false;
        private UnityAction m_onPlayed = null;

        public GuiObject Owner
        {
            get { return m_owner; }
        }

        public virtual bool Initialize(GuiObject a_object)
        {
            m_owner = a_object;
            return a_object != null;
        }

        public virtual void Clear()
        {
            _Stop();
            m_owner = null;
        }

        public bool IsPlaying()
        {
            return m_playing != null;
        }

        /// <summary>
        /// a_onFinished runs when the effect ends, or at once without one.
        /// </summary>
        public void Show(bool a_bPlayEffect, UnityAction a_onFinished)
        {
            _Stop();
            gameObject.SetActive(true);
            _Play(a_bPlayEffect ? m_showEffect : null, false, a_onFinished);
        }

        public void Hide(bool a_bPlayEffect, UnityAction a_onFinished)
        {
            _Stop();
            // An inactive object skips the hide effect, since Update never runs there to count it
            // down.
            _Play(a_bPlayEffect && gameObject.activeInHierarchy ? m_hideEffect : null, true, a_onFinished);
        }

        private void Update()
        {
            if (m_playing != null)
            {
                m_fPlayTime -= Time.deltaTime;
                if (m_fPlayTime <= 0f)
                {
                    GuiEffect effect = m_playing;
                    // Cleared before the callbacks, so IsPlaying is false inside them and a Show
                    // or Hide started there does not report this effect as stopped.
                    m_playing = null;
                    if (effect.onFinished != null)
                    {
                        effect.onFinished(effect.strName);
                    }
                    _Finish();
                }
            }
        }

        private void _Play(GuiEffect a_effect, bool a_bHide, UnityAction a_onFinished)
        {
            m_bHiding = a_bHide;
            m_onPlayed = a_onFinished;
            if (a_effect != null && a_effect.IsValid())
            {
                m_playing = a_effect;
                // For example, a 0.5 second timeline finishes on the first frame where the
                // countdown reaches zero or below.
                m_fPlayTime = (float)a_effect.timelineAsset.duration;
            }
            else
            {
                _Finish();
            }
        }

        private void _Finish()
        {
            // Taken and cleared before running, so a Show or Hide started inside the callback
            // keeps its own callback.
            UnityAction onPlayed = m_onPlayed;
            m_onPlayed = null;
            if (m_bHiding)
            {
                // Deactivation happens before the callback runs, so the callback sees the object
                // already hidden.
                gameObject.SetActive(false);
            }
            if (onPlayed != null)
            {
                onPlayed();
            }
        }

        /// <summary>
        /// An effect cut short reports onStopped, and its callback does not run.
        /// </summary>
        private void _Stop()
        {
            if (m_playing != null)
            {
                GuiEffect effect = m_playing;
                m_playing = null;
                m_onPlayed = null;
                if (effect.onStopped != null)
                {
                    effect.onStopped(effect.strName);
                }
            }
        }
    }
}
