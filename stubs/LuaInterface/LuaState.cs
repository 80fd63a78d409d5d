// Stand-in for tolua#'s LuaState: a real Lua 5.4 (KeraLua) with the registration calls that the
// generated *Wrap classes make. Classes are Lua tables that serve as their objects' metatables.
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Text;
using KeraLua;

namespace LuaInterface
{
    public class LuaException : Exception
    {
        public LuaException(string a_strMessage) : base(a_strMessage)
        {
        }
    }

    public class LuaState : IDisposable
    {
        // A C# function never raises a Lua error itself (lua_error would longjmp over managed
        // frames): it returns this mark and the message, and the Lua closure around it raises.
        private const string BOOT = @"
local E, gc, loader = ...
local rawget, getmetatable, setmetatable, error, select, tostring = rawget, getmetatable, setmetatable, error, select, tostring
local function chk(...)
    if ... == E then error((select(2, ...)), 2) end
    return ...
end
local function wrap(f)
    return function(...) return chk(f(...)) end
end
local function lookup(c, o, k)
    repeat
        local g = rawget(c, '.get')[k]
        if g then return g(o) end
        local v = rawget(c, k)
        if v ~= nil then return v end
        c = rawget(c, '.base')
    until not c
end
local function assign(c, o, k, v)
    repeat
        local s = rawget(c, '.set')[k]
        if s then return s(o, v) end
        c = rawget(c, '.base')
    until not c
    error('field or property ' .. tostring(k) .. ' does not exist', 2)
end
local S = { __index = function(t, k) return lookup(t, t, k) end, __newindex = function(t, k, v) return assign(t, t, k, v) end }
local function index(o, k) return lookup(getmetatable(o), o, k) end
local function newindex(o, k, v) return assign(getmetatable(o), o, k, v) end
local gcw = wrap(gc)
local function newclass(name)
    return setmetatable({ ['.get'] = {}, ['.set'] = {}, __name = name, __index = index, __newindex = newindex, __gc = gcw }, S)
end
local function find(path)
    local v = _G
    for k in path:gmatch('[^%.]+') do
        if v == nil then return nil end
        v = v[k]
    end
    return v
end
table.insert(package.searchers, 2, wrap(loader))
return wrap, newclass, find, function(t, k) return t[k] end, function(t, k, v) t[k] = v end
";

        internal static readonly IntPtr ms_errorMark = new IntPtr(0x7E77);
        private static readonly Dictionary<IntPtr, LuaState> ms_states = new Dictionary<IntPtr, LuaState>();
        // Every C# function reaches Lua through this one native entry, which finds it by the
        // closure's upvalue; the delegate lives as long as the process.
        private static readonly KeraLua.LuaFunction ms_dispatch = _Dispatch;
        private static readonly List<LuaCSFunction> ms_listFuncs = new List<LuaCSFunction>();
        private static readonly Dictionary<LuaCSFunction, int> ms_dictFuncIds = new Dictionary<LuaCSFunction, int>();

        private Lua m_lua;
        private int m_nWrapRef, m_nNewClassRef, m_nFindRef, m_nGetRef, m_nSetRef, m_nUboxRef;
        internal int m_nTracebackRef;
        private readonly Dictionary<Type, int> m_dictMetaRefs = new Dictionary<Type, int>();
        private readonly List<object> m_listObjects = new List<object>();
        private readonly Stack<int> m_stackFreeIds = new Stack<int>();
        private readonly Dictionary<object, int> m_dictObjectIds = new Dictionary<object, int>(new _ObjectComparer());

        public LuaState()
        {
            m_lua = new Lua(true);
            ms_states[m_lua.Handle] = this;
            m_lua.GetGlobal("debug");
            m_lua.GetField(-1, "traceback");
            m_nTracebackRef = m_lua.Ref(LuaRegistry.Index);
            m_lua.Pop(1);
            m_lua.NewTable();
            m_lua.NewTable();
            m_lua.PushString("v");
            m_lua.SetField(-2, "__mode");
            m_lua.SetMetaTable(-2);
            m_nUboxRef = m_lua.Ref(LuaRegistry.Index);

            m_lua.LoadString(BOOT, "=tolua");
            m_lua.PushLightUserData(ms_errorMark);
            _PushFunction(m_lua, _Collect);
            _PushFunction(m_lua, _Load);
            m_lua.PCall(3, 5, 0);
            m_nSetRef = m_lua.Ref(LuaRegistry.Index);
            m_nGetRef = m_lua.Ref(LuaRegistry.Index);
            m_nFindRef = m_lua.Ref(LuaRegistry.Index);
            m_nNewClassRef = m_lua.Ref(LuaRegistry.Index);
            m_nWrapRef = m_lua.Ref(LuaRegistry.Index);

            _PushClass(m_lua, typeof(object));
            _PushWrapped(ToLua.op_ToString);
            _RawSetField("__tostring");
            m_lua.Pop(1);
        }

        internal IntPtr L
        {
            get { return m_lua == null ? IntPtr.Zero : m_lua.Handle; }
        }

        internal static LuaState Get(IntPtr a_L)
        {
            LuaState state;
            if (!ms_states.TryGetValue(a_L, out state))
            {
                ms_states.TryGetValue(Lua.FromIntPtr(a_L).MainThread.Handle, out state);
            }
            return state;
        }

        public void Dispose()
        {
            if (m_lua != null)
            {
                // Closing runs the objects' __gc, which still needs this state.
                IntPtr L = m_lua.Handle;
                m_lua.Close();
                ms_states.Remove(L);
                m_lua = null;
                m_listObjects.Clear();
                m_dictObjectIds.Clear();
            }
        }

        /// <summary>
        /// One incremental step of Lua's garbage collector.
        /// </summary>
        public void Collect()
        {
            m_lua.GarbageCollector(LuaGC.Step, 0);
        }

        #region running code
        public void DoFile(string a_strFileName)
        {
            LuaFileUtils utils = LuaFileUtils.Instance;
            byte[] buffer = utils.ReadFile(a_strFileName);
            if (buffer == null)
            {
                throw new LuaException(utils.FindFileError(a_strFileName));
            }
            _Run(buffer, "@" + a_strFileName);
        }

        public void DoString(string a_strChunk, string a_strChunkName = "LuaState.cs")
        {
            _Run(Encoding.UTF8.GetBytes(a_strChunk), a_strChunkName);
        }

        /// <summary>
        /// A global by dotted path ("a.b.c"); null when it is not a table.
        /// </summary>
        public LuaTable GetTable(string a_strName)
        {
            object obj = _Find(a_strName);
            LuaBaseRef other = obj as LuaFunction;
            if (other != null)
            {
                other.Dispose();
            }
            return obj as LuaTable;
        }

        /// <summary>
        /// A global function by dotted path; null when it is not a function.
        /// </summary>
        public LuaFunction GetFunction(string a_strName)
        {
            // Every call makes a new LuaFunction with its own registry reference, and the caller
            // has to Dispose it. This stub keeps no cache by name. tolua#'s LuaState instead hands
            // back a shared, use-counted LuaFunction for a name it has already looked up.
            object obj = _Find(a_strName);
            LuaBaseRef other = obj as LuaTable;
            if (other != null)
            {
                other.Dispose();
            }
            return obj as LuaFunction;
        }

        private void _Run(byte[] a_buffer, string a_strChunkName)
        {
            int top = m_lua.GetTop();
            m_lua.RawGetInteger(LuaRegistry.Index, m_nTracebackRef);
            if (m_lua.LoadBuffer(a_buffer, a_strChunkName) != LuaStatus.OK)
            {
                string msg = _ToString(m_lua, -1);
                m_lua.SetTop(top);
                throw new LuaException(msg);
            }
            _PCall(top, 0, 0);
            m_lua.SetTop(top);
        }

        private object _Find(string a_strName)
        {
            int top = m_lua.GetTop();
            m_lua.RawGetInteger(LuaRegistry.Index, m_nTracebackRef);
            m_lua.RawGetInteger(LuaRegistry.Index, m_nFindRef);
            _PushString(m_lua, a_strName);
            _PCall(top, 1, 1);
            object obj = ToLua.ToVarObject(m_lua.Handle, -1);
            m_lua.SetTop(top);
            return obj;
        }

        /// <summary>
        /// Calls what sits above the traceback at a_nTop + 1; on an error the stack goes back to
        /// a_nTop and the error's text is thrown.
        /// </summary>
        internal void _PCall(int a_nTop, int a_nArgs, int a_nResults)
        {
            if (m_lua.PCall(a_nArgs, a_nResults, a_nTop + 1) != LuaStatus.OK)
            {
                string msg = _ToString(m_lua, -1);
                m_lua.SetTop(a_nTop);
                throw new LuaException(msg);
            }
        }

        internal object _TableGet(int a_nRef, object a_key)
        {
            int top = m_lua.GetTop();
            m_lua.RawGetInteger(LuaRegistry.Index, m_nTracebackRef);
            m_lua.RawGetInteger(LuaRegistry.Index, m_nGetRef);
            m_lua.RawGetInteger(LuaRegistry.Index, a_nRef);
            ToLua.Push(m_lua.Handle, a_key);
            _PCall(top, 2, 1);
            object obj = ToLua.ToVarObject(m_lua.Handle, -1);
            m_lua.SetTop(top);
            return obj;
        }

        internal void _TableSet(int a_nRef, object a_key, object a_value)
        {
            int top = m_lua.GetTop();
            m_lua.RawGetInteger(LuaRegistry.Index, m_nTracebackRef);
            m_lua.RawGetInteger(LuaRegistry.Index, m_nSetRef);
            m_lua.RawGetInteger(LuaRegistry.Index, a_nRef);
            ToLua.Push(m_lua.Handle, a_key);
            ToLua.Push(m_lua.Handle, a_value);
            _PCall(top, 3, 0);
            m_lua.SetTop(top);
        }
        #endregion

        #region registration (the calls the *Wrap classes and the binder make)
        /// <summary>
        /// Opens a namespace table inside the current one; null opens the global table.
        /// </summary>
        public void BeginModule(string a_strName)
        {
            if (a_strName == null)
            {
                m_lua.PushGlobalTable();
                return;
            }
            _PushString(m_lua, a_strName);
            if (m_lua.RawGet(-2) == LuaType.Nil)
            {
                m_lua.Pop(1);
                m_lua.NewTable();
                m_lua.PushCopy(-1);
                _RawSetField(a_strName, -3);
            }
        }

        public void EndModule()
        {
            m_lua.Pop(1);
        }

        public void BeginClass(Type a_type, Type a_baseType, string a_strName = null)
        {
            _PushClass(m_lua, a_type);
            if (a_baseType != null)
            {
                _PushClass(m_lua, a_baseType);
                _RawSetField(".base");
            }
            m_lua.PushCopy(-1);
            _RawSetField(a_strName ?? a_type.Name, -3);
        }

        public void EndClass()
        {
            m_lua.Pop(1);
        }

        public void BeginEnum(Type a_type)
        {
            BeginClass(a_type, null);
        }

        public void EndEnum()
        {
            m_lua.Pop(1);
        }

        public void RegFunction(string a_strName, LuaCSFunction a_func)
        {
            _PushWrapped(a_func);
            _RawSetField(a_strName);
        }

        public void RegVar(string a_strName, LuaCSFunction a_get, LuaCSFunction a_set)
        {
            _RegAccessor(".get", a_strName, a_get);
            _RegAccessor(".set", a_strName, a_set);
        }

        private void _RegAccessor(string a_strKind, string a_strName, LuaCSFunction a_func)
        {
            if (a_func != null)
            {
                _PushString(m_lua, a_strKind);
                m_lua.RawGet(-2);
                _PushWrapped(a_func);
                _RawSetField(a_strName);
                m_lua.Pop(1);
            }
        }

        /// <summary>
        /// Pushes the class table of a_type, made on first request.
        /// </summary>
        private void _PushClass(Lua a_lua, Type a_type)
        {
            int reference;
            if (!m_dictMetaRefs.TryGetValue(a_type, out reference))
            {
                a_lua.RawGetInteger(LuaRegistry.Index, m_nNewClassRef);
                _PushString(a_lua, a_type.FullName);
                a_lua.PCall(1, 1, 0);
                reference = a_lua.Ref(LuaRegistry.Index);
                m_dictMetaRefs.Add(a_type, reference);
            }
            a_lua.RawGetInteger(LuaRegistry.Index, reference);
        }

        /// <summary>
        /// t[a_strKey] = top of stack (popped), t at a_nTable (relative to the value).
        /// </summary>
        private void _RawSetField(string a_strKey, int a_nTable = -2)
        {
            _PushString(m_lua, a_strKey);
            m_lua.Insert(-2);
            m_lua.RawSet(a_nTable - 1);
        }

        private void _PushWrapped(LuaCSFunction a_func)
        {
            m_lua.RawGetInteger(LuaRegistry.Index, m_nWrapRef);
            _PushFunction(m_lua, a_func);
            m_lua.PCall(1, 1, 0);
        }

        private static void _PushFunction(Lua a_lua, LuaCSFunction a_func)
        {
            int id;
            if (!ms_dictFuncIds.TryGetValue(a_func, out id))
            {
                id = ms_listFuncs.Count;
                ms_listFuncs.Add(a_func);
                ms_dictFuncIds.Add(a_func, id);
            }
            a_lua.PushInteger(id);
            a_lua.PushCClosure(ms_dispatch, 1);
        }

        private static int _Dispatch(IntPtr a_L)
        {
            try
            {
                return ms_listFuncs[(int)Lua.FromIntPtr(a_L).ToInteger(Lua.UpValueIndex(1))](a_L);
            }
            catch (Exception e)
            {
                return LuaDLL.toluaL_exception(a_L, e);
            }
        }

        /// <summary>
        /// The require searcher: reads modules through LuaFileUtils ("a.b" is the file "a/b").
        /// </summary>
        private static int _Load(IntPtr a_L)
        {
            Lua lua = Lua.FromIntPtr(a_L);
            string name = _ToString(lua, 1);
            LuaFileUtils utils = LuaFileUtils.Instance;
            byte[] buffer = utils.ReadFile(name.Replace('.', '/'));
            if (buffer == null)
            {
                _PushString(lua, "\n\t" + utils.FindFileError(name));
                return 1;
            }
            if (lua.LoadBuffer(buffer, "@" + name) != LuaStatus.OK)
            {
                return LuaDLL.luaL_throw(a_L, _ToString(lua, -1));
            }
            _PushString(lua, name);
            return 2;
        }
        #endregion

        #region C# objects in Lua
        /// <summary>
        /// An object goes to Lua as a userdata holding its id here, with the class table of its
        /// nearest registered type as metatable; the same object gets the same userdata back.
        /// </summary>
        internal void _PushUserData(Lua a_lua, object a_obj)
        {
            int id;
            if (m_dictObjectIds.TryGetValue(a_obj, out id))
            {
                a_lua.RawGetInteger(LuaRegistry.Index, m_nUboxRef);
                if (a_lua.RawGetInteger(-1, id) != LuaType.Nil)
                {
                    a_lua.Remove(-2);
                    return;
                }
                // Its userdata is already collected and waits for __gc, which frees the old id.
                a_lua.Pop(2);
                m_dictObjectIds.Remove(a_obj);
            }
            if (m_stackFreeIds.Count > 0)
            {
                id = m_stackFreeIds.Pop();
                m_listObjects[id] = a_obj;
            }
            else
            {
                id = m_listObjects.Count;
                m_listObjects.Add(a_obj);
            }
            m_dictObjectIds[a_obj] = id;

            Marshal.WriteInt32(a_lua.NewUserData(sizeof(int)), id);
            Type type = a_obj.GetType();
            while (!m_dictMetaRefs.ContainsKey(type))
            {
                type = type.BaseType ?? typeof(object);
            }
            _PushClass(a_lua, type);
            a_lua.SetMetaTable(-2);
            a_lua.RawGetInteger(LuaRegistry.Index, m_nUboxRef);
            a_lua.PushCopy(-2);
            a_lua.RawSetInteger(-2, id);
            a_lua.Pop(1);
        }

        /// <summary>
        /// The object of one of this layer's userdata at a_nIndex, else null.
        /// </summary>
        internal static object _ToUserObject(IntPtr a_L, int a_nIndex)
        {
            Lua lua = Lua.FromIntPtr(a_L);
            if (lua.Type(a_nIndex) != LuaType.UserData || lua.GetMetaField(a_nIndex, ".get") == LuaType.Nil)
            {
                return null;
            }
            lua.Pop(1);
            return Get(a_L).m_listObjects[Marshal.ReadInt32(lua.ToUserData(a_nIndex))];
        }

        private static int _Collect(IntPtr a_L)
        {
            LuaState state = Get(a_L);
            int id = Marshal.ReadInt32(Lua.FromIntPtr(a_L).ToUserData(1));
            object obj = state.m_listObjects[id];
            int current;
            if (obj != null && state.m_dictObjectIds.TryGetValue(obj, out current) && current == id)
            {
                state.m_dictObjectIds.Remove(obj);
            }
            state.m_listObjects[id] = null;
            state.m_stackFreeIds.Push(id);
            return 0;
        }

        /// <summary>
        /// Objects are the same by reference; boxed values (enums) by value.
        /// </summary>
        private class _ObjectComparer : IEqualityComparer<object>
        {
            public new bool Equals(object a_x, object a_y)
            {
                return a_x is ValueType ? a_x.Equals(a_y) : ReferenceEquals(a_x, a_y);
            }

            public int GetHashCode(object a_obj)
            {
                return a_obj is ValueType ? a_obj.GetHashCode() : RuntimeHelpers.GetHashCode(a_obj);
            }
        }
        #endregion

        internal static void _PushString(Lua a_lua, string a_str)
        {
            a_lua.PushBuffer(Encoding.UTF8.GetBytes(a_str));
        }

        internal static string _ToString(Lua a_lua, int a_nIndex)
        {
            LuaType type = a_lua.Type(a_nIndex);
            if (type != LuaType.String && type != LuaType.Number)
            {
                return "(error object is a " + a_lua.TypeName(type) + " value)";
            }
            return Encoding.UTF8.GetString(a_lua.ToBuffer(a_nIndex, false));
        }
    }
}
