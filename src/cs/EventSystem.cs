/*
 * Keeps two separate maps keyed by event id: one of display names and one of listener lists.
 * SendEventImmediate calls the listeners synchronously with the id and the arguments; nothing is
 * queued, so Tick has no work.
 */
using System;
using System.Collections.Generic;

namespace cs
{
    /// <summary>
    /// The game's event hub, by integer id. Names are defined for display in the debugger only.
    /// </summary>
    public class EventSystem : Singleton<EventSystem>, IUpdate
    {
        public delegate void EventHandler(int a_nEventID, object[] a_args);

        private Dictionary<int, string> m_dictEventNames = new Dictionary<int, string>();
        private Dictionary<int, List<EventHandler>> m_dictListeners = new Dictionary<int, List<EventHandler>>();

        public void DefineEvent(int a_nEventID, string a_strName)
        {
            // Defining an id again overwrites its name.
            m_dictEventNames[a_nEventID] = a_strName;
        }

        public string GetEventName(int a_nEventID)
        {
            string name;
            m_dictEventNames.TryGetValue(a_nEventID, out name);
            // Null for an id that was never defined.
            return name;
        }

        public void AddListener(int a_nEventID, EventHandler a_handler)
        {
            List<EventHandler> listeners;
            if (!m_dictListeners.TryGetValue(a_nEventID, out listeners))
            {
                listeners = new List<EventHandler>();
                m_dictListeners.Add(a_nEventID, listeners);
            }
            // A handler added twice is called twice.
            listeners.Add(a_handler);
        }

        public void RemoveListener(int a_nEventID, EventHandler a_handler)
        {
            List<EventHandler> listeners;
            if (m_dictListeners.TryGetValue(a_nEventID, out listeners))
            {
                // Removes only the earliest matching registration.
                listeners.Remove(a_handler);
            }
        }

        /// <summary>
        /// Calls every listener of the event now, in the order they were added.
        /// </summary>
        public void SendEventImmediate(int a_nEventID, params object[] a_args)
        {
            List<EventHandler> listeners;
            if (m_dictListeners.TryGetValue(a_nEventID, out listeners))
            {
                // Iterates over a copy, so handlers can add or remove listeners without disturbing
                // this send. A listener removed during the send still runs this time.
                foreach (EventHandler handler in listeners.ToArray())
                {
                    handler(a_nEventID, a_args);
                }
            }
        }

        public void Tick(float a_fElapsed)
        {
        }
    }
}
