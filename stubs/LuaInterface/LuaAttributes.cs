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
    /// A member so marked is left out of the Lua bindings.
    /// </summary>
    public sealed class NoToLuaAttribute : Attribute
    {
    }

    public struct Lua_Debug
    {
    }
}
