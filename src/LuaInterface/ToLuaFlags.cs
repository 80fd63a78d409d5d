/*
 * Shared Lua binding types: event-operation and thread-status enums, native-callback and hook
 * delegates, and option bit flags.
 */
namespace LuaInterface
{
    public enum EventOp
    {
        None,
        Add,
        Sub
    }

    public delegate int LuaCSFunction( System.IntPtr luaState );

    public delegate void LuaHook( System.IntPtr L, ref Lua_Debug ar );

    public enum LuaThreadStatus
    {
        LUA_YIELD = 1,
        LUA_ERRRUN = 2,
        LUA_ERRSYNTAX = 3,
        LUA_ERRMEM = 4,
        LUA_ERRERR = 5
    }

    public static class ToLuaFlags
    {
        /// <summary>
        /// These are distinct bits, so both options together are 0x3.
        /// </summary>
        public const int INDEX_ERROR = 0x1;
        public const int USE_INT64 = 0x2;
    }
}
