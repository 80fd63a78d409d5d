using LuaInterface;

namespace cs
{
    /// <summary>
    /// Owns the Lua state. The file loader is made first, since every script read goes through
    /// it, then the wraps are registered.
    /// </summary>
    public class LuaManager : Singleton<LuaManager>, IUpdate
    {
        private LuaState m_luaState = null;

        public LuaManager()
        {
        }

        /// <summary>
        /// Runs a script read by the file loader; a Lua error is thrown as LuaException.
        /// </summary>
        public void DoFile(string a_strFileName)
        {
            m_luaState.DoFile(a_strFileName);
        }

        /// <summary>
        /// A global table by dotted path, or null. The caller disposes it.
        /// </summary>
        public LuaTable GetTable(string a_strName)
        {
            return m_luaState.GetTable(a_strName);
        }

        /// <summary>
        /// A global function by dotted path, or null. The caller disposes it.
        /// </summary>
        public LuaFunction GetFunction(string a_strName)
        {
            return m_luaState.GetFunction(a_strName);
        }

        /// <summary>
        /// Steps Lua's garbage collector once a frame, so garbage is collected a little at a time.
        /// </summary>
        public void Tick(float a_fElapsed)
        {
            m_luaState.Collect();
        }

        protected override void _Initialize()
        {
            _CreateFileLoader();
            m_luaState = new LuaState();
            LuaBinder.Bind(m_luaState);
            // GameWorld is set before it creates the managers, so its events reach Lua, in the
            // global table EventID, as soon as the state exists.
            GameWorld world = GameWorld.Get();
            if (world != null)
            {
                m_luaState.DoString("EventID = {}");
                LuaTable events = m_luaState.GetTable("EventID");
                world.RegisterGameEvent(events);
                events.Dispose();
            }
        }

        protected override void _Clear()
        {
            m_luaState.Dispose();
            m_luaState = null;
        }

        protected virtual void _CreateFileLoader()
        {
            // The loader's constructor installs it as the one file reader.
            new LuaFileLoader();
        }
    }
}
