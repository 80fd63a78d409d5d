// Stand-in for tolua#'s LuaBaseRef, LuaFunction and LuaTable: C# handles on Lua values, held as
// registry references until Dispose. A Lua error in a call is thrown as LuaException.
using System;
using System.Collections.Generic;
using KeraLua;

namespace LuaInterface
{
    public class LuaBaseRef : IDisposable
    {
        protected int reference;
        protected LuaState luaState;

        public LuaBaseRef(int a_nReference, LuaState a_state)
        {
            reference = a_nReference;
            luaState = a_state;
        }

        internal int Reference
        {
            get { return reference; }
        }

        /// <summary>
        /// Releases the reference; the value then reads as nil.
        /// </summary>
        public virtual void Dispose()
        {
            // Each Dispose releases the registry reference at once, because this stub keeps no use
            // count. tolua#'s LuaBaseRef counts AddRef calls and frees the reference only when
            // Dispose brings that count to zero.
            if (reference > 0 && luaState.L != IntPtr.Zero)
            {
                Lua.FromIntPtr(luaState.L).Unref(LuaRegistry.Index, reference);
            }
            reference = -1;
        }
    }

    public class LuaFunction : LuaBaseRef
    {
        private readonly Stack<int> m_stackTops = new Stack<int>();

        public LuaFunction(int a_nReference, LuaState a_state) : base(a_nReference, a_state)
        {
        }

        #region BeginPCall, Push..., PCall, EndPCall
        public void BeginPCall()
        {
            Lua lua = Lua.FromIntPtr(luaState.L);
            m_stackTops.Push(lua.GetTop());
            lua.RawGetInteger(LuaRegistry.Index, luaState.m_nTracebackRef);
            lua.RawGetInteger(LuaRegistry.Index, reference);
        }

        public void Push(int a_n)
        {
            LuaDLL.lua_pushinteger(luaState.L, a_n);
        }

        public void Push(LuaBaseRef a_ref)
        {
            ToLua.Push(luaState.L, a_ref);
        }

        public void Push(UnityEngine.Object a_obj)
        {
            ToLua.Push(luaState.L, a_obj);
        }

        public void Push(object a_obj)
        {
            ToLua.Push(luaState.L, a_obj);
        }

        /// <summary>
        /// Calls with what was pushed since BeginPCall; the results stay until EndPCall.
        /// </summary>
        public void PCall()
        {
            int top = m_stackTops.Peek();
            try
            {
                luaState._PCall(top, LuaDLL.lua_gettop(luaState.L) - top - 2, -1);
            }
            catch (LuaException)
            {
                m_stackTops.Pop();
                throw;
            }
        }

        public void EndPCall()
        {
            Lua.FromIntPtr(luaState.L).SetTop(m_stackTops.Pop());
        }
        #endregion

        #region Call, Invoke
        public void Call()
        {
            BeginPCall();
            PCall();
            EndPCall();
        }

        public void Call<T1>(T1 a_arg1)
        {
            BeginPCall();
            ToLua._Push(luaState.L, a_arg1);
            PCall();
            EndPCall();
        }

        public void Call<T1, T2>(T1 a_arg1, T2 a_arg2)
        {
            BeginPCall();
            ToLua._Push(luaState.L, a_arg1);
            ToLua._Push(luaState.L, a_arg2);
            PCall();
            EndPCall();
        }

        public void Call<T1, T2, T3>(T1 a_arg1, T2 a_arg2, T3 a_arg3)
        {
            BeginPCall();
            ToLua._Push(luaState.L, a_arg1);
            ToLua._Push(luaState.L, a_arg2);
            ToLua._Push(luaState.L, a_arg3);
            PCall();
            EndPCall();
        }

        public R1 Invoke<T1, R1>(T1 a_arg1)
        {
            BeginPCall();
            ToLua._Push(luaState.L, a_arg1);
            return _Result<R1>();
        }

        public R1 Invoke<T1, T2, R1>(T1 a_arg1, T2 a_arg2)
        {
            BeginPCall();
            ToLua._Push(luaState.L, a_arg1);
            ToLua._Push(luaState.L, a_arg2);
            return _Result<R1>();
        }

        private R1 _Result<R1>()
        {
            PCall();
            try
            {
                return ToLua._CheckValue<R1>(luaState.L, m_stackTops.Peek() + 2);
            }
            finally
            {
                EndPCall();
            }
        }

        /// <summary>
        /// What a delegate made by ToLua.CheckDelegate runs.
        /// </summary>
        internal void _CallWith(object[] a_args)
        {
            BeginPCall();
            foreach (object arg in a_args)
            {
                Push(arg);
            }
            PCall();
            EndPCall();
        }
        #endregion
    }

    public class LuaTable : LuaBaseRef
    {
        public LuaTable(int a_nReference, LuaState a_state) : base(a_nReference, a_state)
        {
        }

        /// <summary>
        /// Reads and writes go through Lua, metamethods included.
        /// </summary>
        public object this[string a_strKey]
        {
            get { return luaState._TableGet(reference, a_strKey); }
            set { luaState._TableSet(reference, a_strKey, value); }
        }

        public void Call<T1, T2>(string a_strName, T1 a_arg1, T2 a_arg2)
        {
            LuaFunction func = _GetFunction(a_strName);
            try
            {
                func.Call(a_arg1, a_arg2);
            }
            finally
            {
                func.Dispose();
            }
        }

        public R1 Invoke<T1, R1>(string a_strName, T1 a_arg1)
        {
            LuaFunction func = _GetFunction(a_strName);
            try
            {
                return func.Invoke<T1, R1>(a_arg1);
            }
            finally
            {
                func.Dispose();
            }
        }

        public R1 Invoke<T1, T2, R1>(string a_strName, T1 a_arg1, T2 a_arg2)
        {
            LuaFunction func = _GetFunction(a_strName);
            try
            {
                return func.Invoke<T1, T2, R1>(a_arg1, a_arg2);
            }
            finally
            {
                func.Dispose();
            }
        }

        private LuaFunction _GetFunction(string a_strName)
        {
            object obj = this[a_strName];
            LuaFunction func = obj as LuaFunction;
            if (func == null)
            {
                LuaTable table = obj as LuaTable;
                if (table != null)
                {
                    table.Dispose();
                }
                throw new LuaException(string.Format("Lua function {0} not exists", a_strName));
            }
            return func;
        }
    }
}
