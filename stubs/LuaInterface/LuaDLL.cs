// Stand-in for tolua#'s LuaDLL: the Lua C API calls the generated *Wrap classes make, over KeraLua.
// Errors are never raised here: the check functions throw LuaException, which the wraps' catch
// hands to toluaL_exception, and luaL_throw/toluaL_exception return the error to the Lua closure
// around the C# function (see LuaState), which raises it.
using System;
using KeraLua;

namespace LuaInterface
{
    public static class LuaDLL
    {
        public static int lua_gettop(IntPtr L)
        {
            return Lua.FromIntPtr(L).GetTop();
        }

        public static void lua_pushboolean(IntPtr L, bool value)
        {
            Lua.FromIntPtr(L).PushBoolean(value);
        }

        public static void lua_pushinteger(IntPtr L, long n)
        {
            Lua.FromIntPtr(L).PushInteger(n);
        }

        public static double lua_tonumber(IntPtr L, int idx)
        {
            return Lua.FromIntPtr(L).ToNumber(idx);
        }

        public static bool luaL_checkboolean(IntPtr L, int idx)
        {
            if (Lua.FromIntPtr(L).Type(idx) != LuaType.Boolean)
            {
                throw ToLua._ArgError(L, idx, "boolean");
            }
            return Lua.FromIntPtr(L).ToBoolean(idx);
        }

        public static double luaL_checknumber(IntPtr L, int idx)
        {
            if (!Lua.FromIntPtr(L).IsNumber(idx))
            {
                throw ToLua._ArgError(L, idx, "number");
            }
            return Lua.FromIntPtr(L).ToNumber(idx);
        }

        public static void tolua_pushlstring(IntPtr L, byte[] str, int size)
        {
            byte[] bytes = str;
            if (size != str.Length)
            {
                bytes = new byte[size];
                Array.Copy(str, bytes, size);
            }
            Lua.FromIntPtr(L).PushBuffer(bytes);
        }

        /// <summary>
        /// Returns the error a_strMessage to Lua; a C# function returns this count.
        /// </summary>
        public static int luaL_throw(IntPtr L, string a_strMessage)
        {
            Lua lua = Lua.FromIntPtr(L);
            lua.PushLightUserData(LuaState.ms_errorMark);
            LuaState._PushString(lua, a_strMessage);
            return 2;
        }

        /// <summary>
        /// An exception becomes a Lua error; a null receiver with a message gives that message.
        /// </summary>
        public static int toluaL_exception(IntPtr L, Exception e, object o = null, string msg = null)
        {
            return luaL_throw(L, o == null && msg != null ? msg : e.Message);
        }
    }
}
