/*
 * Unity entry component that owns the game's singleton managers. Start stores this object as the
 * static instance, sets the target frame rate and runs Initialize. Update ticks the managers with
 * Time.deltaTime until the static stop flag is set, and OnDestroy clears the static state and
 * destroys the managers. Stop only halts ticking; the managers stay alive until the object is
 * destroyed.
 */
using System;
using UnityEngine;

namespace cs
{
    public class GameWorld : MonoBehaviour
    {
        //游戏是否退出
        public static bool bStop
        {
            get { return ms_bStopped; }
            set { ms_bStopped = value; }
        }

        /// <summary>
        /// Returns null before Start has run and after OnDestroy.
        /// </summary>
        public static GameWorld Get()
        {
            return ms_singleton;
        }

        //退出游戏
        public static void Stop()
        {
            ms_bStopped = true;
        }

        public static bool IsStarted()
        {
            return ms_bStarted;
        }

        /// <summary>
        /// 所有资源初始化
        /// </summary>
        public virtual void Initialize()
        {
            //内存管理器放在最前面
            Singleton<AssetManager>.Get();

            Singleton<InputManager>.Get();
            Singleton<EventSystem>.Get();
            Singleton<AudioManager>.Get();
            //状态必须优先于lua创建，因为lua里面用到了状态管理
            Singleton<GameStateManager>.Get();
            Singleton<LuaManager>.Get();
            Singleton<GuiManager>.Get();

        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="a_fElapsed">秒</param>
        public virtual void Tick(float a_fElapsed)
        {
            // The managers tick in this fixed order each frame. TimerManager, CSHttpServer,
            // CSWebSocket, CameraManager and CSSocket are first reached here, not in Initialize.
            Singleton<LuaManager>.Get().Tick(a_fElapsed);
            Singleton<GameStateManager>.Get().Tick(a_fElapsed);
            Singleton<InputManager>.Get().Tick(a_fElapsed);
            Singleton<AssetManager>.Get().Tick(a_fElapsed);
            Singleton<AudioManager>.Get().Tick(a_fElapsed);
            Singleton<GuiManager>.Get().Tick(a_fElapsed);
            Singleton<TimerManager>.Get().Tick(a_fElapsed);
            Singleton<EventSystem>.Get().Tick(a_fElapsed);

            Singleton<CSHttpServer>.Get().Tick(a_fElapsed);
            Singleton<CSWebSocket>.Get().Tick(a_fElapsed);
            Singleton<CameraManager>.Get().Tick(a_fElapsed);
            Singleton<CSSocket> .Get(). Tick(a_fElapsed);
        }

        public virtual void Clear()
        {
            // The teardown order differs from both Initialize and Tick, starting with Lua and
            // ending with the socket managers.
            Singleton<LuaManager>.Destroy();
            Singleton<GuiManager>.Destroy();
            Singleton<GameStateManager>.Destroy();
            Singleton<EventSystem>.Destroy();
            Singleton<AudioManager>.Destroy();
            Singleton<InputManager>.Destroy();
            Singleton<TimerManager>.Destroy();
            Singleton<CameraManager>.Destroy();
            Singleton<AssetManager>.Destroy();
            Singleton<CSWebSocket>.Destroy();
            Singleton<CSHttpServer>.Destroy();
            Singleton<CSSocket>.Destroy();
        }

        /// <summary>
        /// 注册所有的事件
        /// </summary>
        /// <param name="a_table"></param>
        public virtual void RegisterGameEvent(LuaInterface.LuaTable a_table)
        {
            // Every EEventID value is written into the Lua table under its enum name, so scripts
            // can use the names as event ids. The same pair is also defined in the event system
            // for debugger display.
            foreach (EEventID item in Enum.GetValues(typeof(EEventID)))
            {
                string eventName = item.ToString();
                int eventID = (int)item;
                a_table[eventName] = eventID;
                //定义事件名字用于调试器显示
                Singleton<EventSystem>.Get().DefineEvent(eventID, eventName);
            }
        }

        //----------------------------------------------------------------------
        public int frameRate = 30;
        private static bool ms_bStarted = false;
        /// <summary>
        /// Has no initializer, so it starts false. Neither Start nor OnDestroy resets it, so a stop
        /// set earlier still blocks ticking for a later GameWorld.
        /// </summary>
        private static bool ms_bStopped;
        private static GameWorld ms_singleton;

        void Start()
        {
            ms_bStarted = true;
            ms_singleton = this;
            // frameRate is read only here, so changing it after Start has no effect.
            Application.targetFrameRate = frameRate;

            Initialize();
        }

        void Update()
        {
            if (!ms_bStopped)
            {
                Tick(Time.deltaTime);
            }
        }

        void OnDestroy()
        {
            ms_bStarted = false;
            ms_singleton = null;
            // The static references are cleared before the managers are destroyed.
            Clear();
        }

    }
}
