/*
 * Describes one named GUI effect backed by a TimelineAsset, with optional finish and stop
 * callbacks.
 */
using System;
using UnityEngine;
using UnityEngine.Events;
using UnityEngine.Timeline;

namespace cs
{
    public class GuiEffectFinishedEvent : UnityEvent<string> { }
    public class GuiEffectStoppedEvent : UnityEvent<string> { }

    [Serializable]
    public class GuiEffect
    {
        /// <summary>
        /// These are properties, not fields, so Unity serialization skips them.
        /// </summary>
        public UnityAction<string> onFinished { get; set; }
        public UnityAction<string> onStopped { get; set; }

        public string strName;

        public TimelineAsset timelineAsset;

        public bool IsValid()
        {
            return timelineAsset != null && !string.IsNullOrEmpty (strName);
        }
    }
}
