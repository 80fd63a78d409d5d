/*
 * Bridges a GameState to a Lua table: each override calls the same-named function on the table and
 * returns its result. The table is passed as the first argument, so Lua sees it as self. Until the
 * table is set, every call logs an error and returns an empty string, false, or nothing.
 */
namespace cs
{
    public class GameStateScript : GameState
    {
        private LuaInterface.LuaTable     m_luaTable;

        //----------------------------------------------------------------------
        public LuaInterface.LuaTable      table
        {
            get { return m_luaTable; }
            set { m_luaTable = value; }
        }

        //----------------------------------------------------------------------
        //获取状态名称
        public override string GetName()
        {
            if(null != m_luaTable)
            {
                return m_luaTable.Invoke<LuaInterface.LuaTable,string>("GetName",m_luaTable);
            }
            else
            {
                Logger.Error("游戏状态，没有初始化");
            }
            return string.Empty;
        }
        /// <summary>
        /// 进入状态
        /// </summary>
        /// <param name="a_preState">上一个状态</param>
        /// <returns>true代表进入状态成功，false代表进入状态失败，不能继续处理</returns>
        public override bool OnEnterState(GameState a_preState)
        {
            if(null != m_luaTable)
            {
                // Only the previous state's name reaches Lua, obtained through that state's own
                // GetName. If the previous state is also a GameStateScript, this makes a further
                // Lua call.
                return m_luaTable.Invoke<LuaInterface.LuaTable,string,bool>("OnEnterState",m_luaTable,a_preState.GetName());
            }
            else
            {
                Logger.Error("游戏状态，没有初始化");
            }
            return false;
        }

        /// <summary>
        /// 退出当前状态
        /// </summary>
        /// <param name="a_nextState">下一个状态</param>
        /// <returns>true代表离开成功，false代表离开失败，不能继续处理</returns>
        public override bool OnLeaveState(GameState a_nextState)
        {
            if(null != m_luaTable)
            {
                // The result from Lua decides whether leaving succeeded, and a missing table
                // counts as failure.
                return m_luaTable.Invoke<LuaInterface.LuaTable,string,bool>("OnLeaveState",m_luaTable,a_nextState.GetName());
            }
            else
            {
                Logger.Error("游戏状态，没有初始化");
            }
            return false;
        }

        /// <summary>
        /// 更新
        /// </summary>
        /// <param name="a_fElapsed">两帧的时间</param>
        public override void Tick(float a_fElapsed)
        {
            if(null != m_luaTable)
            {
                // Call is used because Tick returns no value; the elapsed time is passed as a
                // float in seconds, as received.
                m_luaTable.Call<LuaInterface.LuaTable,float>("Tick",m_luaTable,a_fElapsed);
            }
            else
            {
                Logger.Error("游戏状态，没有初始化");
            }
        }
    }
}
