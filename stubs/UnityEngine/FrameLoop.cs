// Stand-in for the Unity engine's player loop, clock, application, screen, input device and
// console. The player program and the tests drive the frames and set the device state.
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// One RunFrame is one engine frame: Start for behaviours not yet started, Update, LateUpdate,
    /// the canvas update, OnGUI, then the objects Destroy was called on during the frame are destroyed.
    /// </summary>
    public static class FrameLoop
    {
        internal static readonly List<GameObject> ms_listGameObjects = new List<GameObject>();
        internal static readonly List<MonoBehaviour> ms_listBehaviours = new List<MonoBehaviour>();
        private static readonly List<Object> ms_listPendingDestroy = new List<Object>();
        private static readonly Dictionary<string, MethodInfo> ms_dictMethods = new Dictionary<string, MethodInfo>();
        private static bool ms_bInFrame;

        /// <summary>
        /// Only the messages listed here are sent, so FixedUpdate never runs in this stub, unlike
        /// the Unity player loop.
        /// </summary>
        public static void RunFrame(float a_fDeltaTime)
        {
            Time.deltaTime = a_fDeltaTime;
            Time.realtimeSinceStartup += a_fDeltaTime;
            Time.frameCount++;
            ms_bInFrame = true;
            try
            {
                MonoBehaviour[] behaviours = ms_listBehaviours.ToArray();
                foreach (MonoBehaviour behaviour in behaviours)
                {
                    if (!behaviour.m_bStarted && _IsRunning(behaviour))
                    {
                        behaviour.m_bStarted = true;
                        SendMessage(behaviour, "Start");
                    }
                }
                _SendToRunning(behaviours, "Update");
                _SendToRunning(behaviours, "LateUpdate");
                UI.CanvasUpdateRegistry._PerformUpdate();
                _SendToRunning(behaviours, "OnGUI");
            }
            finally
            {
                ms_bInFrame = false;
                GUILayout.pressedButton = null;
                Object[] pending = ms_listPendingDestroy.ToArray();
                ms_listPendingDestroy.Clear();
                foreach (Object obj in pending)
                {
                    Destroy(obj, false);
                }
            }
        }

        public static void RunFrames(int a_nCount, float a_fDeltaTime)
        {
            for (int i = 0; i < a_nCount; i++)
            {
                RunFrame(a_fDeltaTime);
            }
        }

        /// <summary>
        /// Destroys every object in the scene, as unloading it would.
        /// </summary>
        public static void Clear()
        {
            foreach (GameObject go in ms_listGameObjects.ToArray())
            {
                if (go.transform.parent == null)
                {
                    Destroy(go, false);
                }
            }
        }

        internal static void Destroy(Object a_obj, bool a_bDeferred)
        {
            if (a_obj.m_bDestroyed)
            {
                return;
            }
            if (a_bDeferred && ms_bInFrame)
            {
                if (!ms_listPendingDestroy.Contains(a_obj))
                {
                    ms_listPendingDestroy.Add(a_obj);
                }
                return;
            }
            a_obj._OnDestroyed();
            a_obj.m_bDestroyed = true;
        }

        internal static void SendMessage(MonoBehaviour a_behaviour, string a_strMessage)
        {
            MethodInfo method = _FindMessage(a_behaviour.GetType(), a_strMessage);
            if (method != null)
            {
                try
                {
                    // When Start is written as an IEnumerator, Invoke only creates the enumerator,
                    // and none of its body ever runs. Unity runs such a Start as a coroutine.
                    method.Invoke(a_behaviour, null);
                }
                catch (TargetInvocationException e)
                {
                    Debug.LogException(e.InnerException, a_behaviour);
                }
            }
        }

        private static bool _IsRunning(MonoBehaviour a_behaviour)
        {
            return !a_behaviour.m_bDestroyed && a_behaviour.isActiveAndEnabled && !a_behaviour.gameObject.m_bIsAsset;
        }

        private static void _SendToRunning(MonoBehaviour[] a_behaviours, string a_strMessage)
        {
            foreach (MonoBehaviour behaviour in a_behaviours)
            {
                if (behaviour.m_bStarted && _IsRunning(behaviour))
                {
                    SendMessage(behaviour, a_strMessage);
                }
            }
        }

        private static MethodInfo _FindMessage(Type a_type, string a_strMessage)
        {
            string key = a_type.FullName + ":" + a_strMessage;
            MethodInfo method;
            if (!ms_dictMethods.TryGetValue(key, out method))
            {
                for (Type type = a_type; method == null && type != typeof(MonoBehaviour); type = type.BaseType)
                {
                    method = type.GetMethod(a_strMessage, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly, null, Type.EmptyTypes, null);
                }
                ms_dictMethods[key] = method;
            }
            return method;
        }
    }

    public static class Time
    {
        /// <summary>
        /// Seconds of the current frame, as FrameLoop.RunFrame was given.
        /// </summary>
        public static float deltaTime { get; internal set; }
        /// <summary>
        /// The frames' times summed, so runs are repeatable.
        /// </summary>
        public static float realtimeSinceStartup { get; internal set; }
        public static int frameCount { get; internal set; }
    }

    public static class Application
    {
        public static string dataPath { get; set; } = Path.Combine(Directory.GetCurrentDirectory(), "Assets");
        public static int targetFrameRate { get; set; } = -1;
    }

    /// <summary>
    /// The device's screen, in pixels; the player and the tests set it.
    /// </summary>
    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
    }

    public enum TouchPhase
    {
        Began,
        Moved,
        Stationary,
        Ended,
        Canceled,
    }

    public struct Touch
    {
        public int fingerId { get; set; }
        public Vector2 position { get; set; }
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    /// <summary>
    /// The input device: its state lives in settable members that the player and the tests fill
    /// for each frame.
    /// </summary>
    public static class Input
    {
        public static Vector3 mousePosition { get; set; }
        public static bool multiTouchEnabled { get; set; } = true;
        private static Touch[] ms_touches = new Touch[0];
        public static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
        public static readonly bool[] mouseButtonsDown = new bool[3];
        public static readonly bool[] mouseButtonsUp = new bool[3];

        /// <summary>
        /// The fingers on the screen; with multiTouchEnabled off, only the first of them.
        /// </summary>
        public static Touch[] touches
        {
            get { return multiTouchEnabled || ms_touches.Length < 2 ? ms_touches : new[] { ms_touches[0] }; }
            set { ms_touches = value; }
        }

        public static int touchCount
        {
            get { return touches.Length; }
        }

        public static Touch GetTouch(int a_nIndex)
        {
            return touches[a_nIndex];
        }

        public static float GetAxis(string a_strAxisName)
        {
            float value;
            // An axis that was never set gives 0 here. Unity throws an ArgumentException for an
            // axis that is not set up.
            axes.TryGetValue(a_strAxisName, out value);
            return value;
        }

        public static bool GetMouseButtonDown(int a_nButton)
        {
            // The flag stays as the player or the test set it until they clear it. In Unity,
            // GetMouseButtonDown is true only during the one frame the button was pressed.
            return mouseButtonsDown[a_nButton];
        }

        public static bool GetMouseButtonUp(int a_nButton)
        {
            return mouseButtonsUp[a_nButton];
        }
    }

    /// <summary>
    /// Writes to the console; warnings and errors carry a prefix.
    /// </summary>
    public static class Debug
    {
        public static void Log(object a_message)
        {
            Console.WriteLine(a_message);
        }

        public static void LogFormat(string a_strFormat, params object[] a_args)
        {
            Console.WriteLine(a_strFormat, a_args);
        }

        public static void LogWarningFormat(string a_strFormat, params object[] a_args)
        {
            Console.WriteLine("Warning: " + string.Format(a_strFormat, a_args));
        }

        public static void LogError(object a_message)
        {
            Console.WriteLine("Error: " + a_message);
        }

        public static void LogErrorFormat(string a_strFormat, params object[] a_args)
        {
            Console.WriteLine("Error: " + string.Format(a_strFormat, a_args));
        }

        public static void LogException(Exception a_exception)
        {
            Console.WriteLine("Exception: " + a_exception);
        }

        /// <summary>
        /// The context object is ignored. In Unity it is the object the editor console highlights
        /// for the message.
        /// </summary>
        public static void LogException(Exception a_exception, Object a_context)
        {
            LogException(a_exception);
        }

        /// <summary>
        /// Nothing is drawn in this stub. Unity draws this line in the Scene view.
        /// </summary>
        public static void DrawLine(Vector3 a_start, Vector3 a_end, Color a_color)
        {
        }
    }
}
