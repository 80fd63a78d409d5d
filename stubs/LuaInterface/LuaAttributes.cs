// Stand-in for tolua#'s attributes and the lua_Debug record (the tolua binding layer is outside code).
using System;

namespace LuaInterface
{
    /// <summary>
    /// A byte[] member so marked travels to Lua as a Lua string.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Property | AttributeTargets.ReturnValue | AttributeTargets.Parameter)]
    public sealed class LuaByteBufferAttribute : Attribute
    {
    }

    /// <summary>
    /// Keeps a member out of the generated bindings.
    /// </summary>
    [AttributeUsage(AttributeTargets.All)]
    public sealed class NoToLuaAttribute : Attribute
    {
    }

    /// <summary>
    /// Marks a method that native Lua calls back (needed by AOT builds; here only a marker).
    /// </summary>
    [AttributeUsage(AttributeTargets.Method)]
    public sealed class MonoPInvokeCallbackAttribute : Attribute
    {
        public MonoPInvokeCallbackAttribute(Type a_type)
        {
        }
    }

    public struct Lua_Debug
    {
    }
}
