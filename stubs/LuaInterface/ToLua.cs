// Stand-in for tolua#'s ToLua, TypeTraits, StackTraits and TypeChecker: moving values between C#
// and the Lua stack. C# objects travel as userdata (see LuaState._PushUserData).
using System;
using System.Linq;
using System.Linq.Expressions;
using System.Runtime.CompilerServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public static class TypeTraits<T>
    {
        /// <summary>
        /// Set by a wrap; when set, CheckObject&lt;T&gt; asks it whether a stack slot holds a T.
        /// </summary>
        public static Func<IntPtr, int, bool> Check = null;
    }

    public static class StackTraits<T>
    {
        /// <summary>
        /// Set by a wrap; when set, generic calls push a T with it.
        /// </summary>
        public static Action<IntPtr, T> Push = null;
    }

    public static class TypeChecker
    {
        public static bool CheckEnumType(Type a_type, IntPtr L, int pos)
        {
            object obj = ToLua.ToObject(L, pos);
            return obj != null && obj.GetType() == a_type;
        }
    }

    public static class ToLua
    {
        /// <summary>
        /// The Lua functions behind the delegates CheckDelegate made, so they go back as themselves.
        /// </summary>
        private static readonly ConditionalWeakTable<Delegate, LuaFunction> ms_delegateFuncs = new ConditionalWeakTable<Delegate, LuaFunction>();

        #region push
        /// <summary>
        /// Any value: nil, strings, booleans, numbers, byte[] as a Lua string, Lua references as
        /// themselves, vectors as tables with x/y(/z), everything else as userdata.
        /// </summary>
        public static void Push(IntPtr L, object a_obj)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (a_obj == null)
            {
                lua.PushNil();
                return;
            }
            switch (a_obj)
            {
                case string str:
                    LuaState._PushString(lua, str);
                    return;
                case bool b:
                    lua.PushBoolean(b);
                    return;
                case byte[] bytes:
                    lua.PushBuffer(bytes);
                    return;
                case LuaBaseRef luaRef:
                    lua.RawGetInteger(LuaRegistry.Index, luaRef.Reference);
                    return;
                case Enum e:
                    Push(L, e);
                    return;
                case Delegate d:
                    Push(L, d);
                    return;
                case UnityEngine.Object unityObj:
                    Push(L, unityObj);
                    return;
                case UnityEngine.Vector2 v2:
                    _PushVector(lua, v2.x, v2.y, null);
                    return;
                case UnityEngine.Vector3 v3:
                    _PushVector(lua, v3.x, v3.y, v3.z);
                    return;
            }
            switch (Type.GetTypeCode(a_obj.GetType()))
            {
                case TypeCode.SByte: case TypeCode.Byte: case TypeCode.Int16: case TypeCode.UInt16:
                case TypeCode.Int32: case TypeCode.UInt32: case TypeCode.Int64: case TypeCode.UInt64:
                    lua.PushInteger(Convert.ToInt64(a_obj));
                    return;
                case TypeCode.Single: case TypeCode.Double: case TypeCode.Decimal:
                    lua.PushNumber(Convert.ToDouble(a_obj));
                    return;
            }
            PushObject(L, a_obj);
        }

        public static void Push(IntPtr L, Enum a_value)
        {
            PushObject(L, a_value);
        }

        public static void Push(IntPtr L, Delegate a_delegate)
        {
            LuaFunction func;
            if (a_delegate != null && ms_delegateFuncs.TryGetValue(a_delegate, out func))
            {
                Push(L, func);
                return;
            }
            PushObject(L, a_delegate);
        }

        /// <summary>
        /// A destroyed object goes as nil.
        /// </summary>
        public static void Push(IntPtr L, UnityEngine.Object a_obj)
        {
            PushObject(L, a_obj == null ? null : a_obj);
        }

        public static void PushObject(IntPtr L, object a_obj)
        {
            if (a_obj == null)
            {
                Lua.FromIntPtr(L).PushNil();
            }
            else if (a_obj is LuaBaseRef)
            {
                Push(L, a_obj);
            }
            else
            {
                LuaState.Get(L)._PushUserData(Lua.FromIntPtr(L), a_obj);
            }
        }

        internal static void _Push<T>(IntPtr L, T a_value)
        {
            if (StackTraits<T>.Push != null)
            {
                StackTraits<T>.Push(L, a_value);
            }
            else
            {
                Push(L, a_value);
            }
        }

        private static void _PushVector(Lua a_lua, float a_x, float a_y, float? a_z)
        {
            a_lua.NewTable();
            a_lua.PushNumber(a_x);
            a_lua.SetField(-2, "x");
            a_lua.PushNumber(a_y);
            a_lua.SetField(-2, "y");
            if (a_z != null)
            {
                a_lua.PushNumber(a_z.Value);
                a_lua.SetField(-2, "z");
            }
        }
        #endregion

        #region read and check
        /// <summary>
        /// The C# object of a userdata, else null.
        /// </summary>
        public static object ToObject(IntPtr L, int pos)
        {
            return LuaState._ToUserObject(L, pos);
        }

        /// <summary>
        /// Any value: numbers as double, tables and functions as new references.
        /// </summary>
        internal static object ToVarObject(IntPtr L, int pos)
        {
            Lua lua = Lua.FromIntPtr(L);
            switch (lua.Type(pos))
            {
                case LuaType.Boolean:
                    return lua.ToBoolean(pos);
                case LuaType.Number:
                    return lua.ToNumber(pos);
                case LuaType.String:
                    return Encoding.UTF8.GetString(lua.ToBuffer(pos, false));
                case LuaType.Table:
                    lua.PushCopy(pos);
                    return new LuaTable(lua.Ref(LuaRegistry.Index), LuaState.Get(L));
                case LuaType.Function:
                    lua.PushCopy(pos);
                    return new LuaFunction(lua.Ref(LuaRegistry.Index), LuaState.Get(L));
                case LuaType.UserData:
                    return ToObject(L, pos);
            }
            return null;
        }

        /// <summary>
        /// A T or nil at pos, else an error.
        /// </summary>
        public static object CheckObject<T>(IntPtr L, int pos)
        {
            object obj = ToObject(L, pos);
            bool ok = TypeTraits<T>.Check != null ? TypeTraits<T>.Check(L, pos) : obj is T;
            if (!ok && !Lua.FromIntPtr(L).IsNil(pos))
            {
                throw _ArgError(L, pos, typeof(T).FullName);
            }
            return obj;
        }

        public static void CheckArgsCount(IntPtr L, int count)
        {
            int top = LuaDLL.lua_gettop(L);
            if (top != count)
            {
                throw new LuaException(string.Format("no overload for method takes '{0}' arguments", top));
            }
        }

        /// <summary>
        /// A Lua string as its bytes; nil gives null.
        /// </summary>
        public static byte[] CheckByteBuffer(IntPtr L, int pos)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (lua.Type(pos) == LuaType.String)
            {
                return lua.ToBuffer(pos, false);
            }
            if (!lua.IsNil(pos))
            {
                throw _ArgError(L, pos, "string");
            }
            return null;
        }

        public static LuaFunction CheckLuaFunction(IntPtr L, int pos)
        {
            Lua lua = Lua.FromIntPtr(L);
            if (lua.Type(pos) != LuaType.Function && !lua.IsNil(pos))
            {
                throw _ArgError(L, pos, "function");
            }
            return ToVarObject(L, pos) as LuaFunction;
        }

        /// <summary>
        /// A Lua function becomes a T that calls it; a T passed from C# comes back as itself.
        /// </summary>
        public static Delegate CheckDelegate<T>(IntPtr L, int pos)
        {
            if (Lua.FromIntPtr(L).Type(pos) != LuaType.Function)
            {
                return (Delegate)CheckObject<T>(L, pos);
            }
            LuaFunction func = CheckLuaFunction(L, pos);
            ParameterExpression[] args = typeof(T).GetMethod("Invoke").GetParameters().Select(p => Expression.Parameter(p.ParameterType)).ToArray();
            Expression call = Expression.Call(Expression.Constant(func), typeof(LuaFunction).GetMethod("_CallWith", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance),
                Expression.NewArrayInit(typeof(object), args.Select(a => Expression.Convert(a, typeof(object)))));
            Delegate d = Expression.Lambda(typeof(T), call, args).Compile();
            ms_delegateFuncs.Add(d, func);
            return d;
        }

        public static int op_ToString(IntPtr L)
        {
            object obj = ToObject(L, 1);
            LuaState._PushString(Lua.FromIntPtr(L), obj != null ? obj.ToString() : "null");
            return 1;
        }

        internal static LuaException _ArgError(IntPtr L, int pos, string a_strExpected)
        {
            object obj = ToObject(L, pos);
            string got = obj != null ? obj.GetType().FullName : Lua.FromIntPtr(L).TypeName(pos);
            return new LuaException(string.Format("bad argument #{0} ({1} expected, got {2})", pos, a_strExpected, got));
        }

        /// <summary>
        /// The value at pos as a T: numbers convert to any numeric or enum type, nil gives default.
        /// </summary>
        internal static T _CheckValue<T>(IntPtr L, int pos)
        {
            object obj = ToVarObject(L, pos);
            if (obj == null)
            {
                return default(T);
            }
            if (obj is T)
            {
                return (T)obj;
            }
            Type type = Nullable.GetUnderlyingType(typeof(T)) ?? typeof(T);
            if (type.IsEnum)
            {
                return (T)Enum.ToObject(type, Convert.ToInt64(obj));
            }
            return (T)Convert.ChangeType(obj, type);
        }
        #endregion
    }
}
