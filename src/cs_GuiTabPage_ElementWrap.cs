/*
 * Exposes the nested type cs.GuiTabPage.Element to Lua through ToLua. Register declares the class
 * with a constructor, an Initialize method and accessors for LogicIndex, IsSelect and Obj. Each
 * callback reads its arguments from the Lua stack, calls the element, pushes any result and
 * returns the number of values pushed. Exceptions are caught and handed to toluaL_exception, which
 * reports them to Lua as errors.
 */
using System;
using LuaInterface;
using UnityEngine;

public class cs_GuiTabPage_ElementWrap
{
	public static void Register(LuaState L)
	{
		L.BeginClass(typeof(cs.GuiTabPage.Element), typeof(object), null);
		L.RegFunction("Initialize", Initialize);
		L.RegFunction("New", _Createcs_GuiTabPage_Element);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("LogicIndex", get_LogicIndex, set_LogicIndex);
		L.RegVar("IsSelect", get_IsSelect, set_IsSelect);
		// Passing null as the setter makes Obj read-only from Lua.
		L.RegVar("Obj", get_Obj, null);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int _Createcs_GuiTabPage_Element(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The only accepted form is a single argument, the parent GuiTabPage; any other
			// argument count raises a Lua error.
			if (num == 1)
			{
				cs.GuiTabPage parent = (cs.GuiTabPage)ToLua.CheckObject<cs.GuiTabPage>(L, 1);
				cs.GuiTabPage.Element obj = new cs.GuiTabPage.Element(parent);
				ToLua.PushObject(L, obj);
				return 1;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: cs.GuiTabPage.Element.New");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int Initialize(IntPtr L)
	{
		try
		{
			int num = LuaDLL.lua_gettop(L);
			// The argument count picks the overload: self, isSelect and insIndex (3 values) pass
			// -1 as logicIndex, while a fourth value supplies logicIndex explicitly.
			if (num == 3)
			{
				cs.GuiTabPage.Element element = (cs.GuiTabPage.Element)ToLua.CheckObject<cs.GuiTabPage.Element>(L, 1);
				bool isSelect = LuaDLL.luaL_checkboolean(L, 2);
				// luaL_checknumber returns a double, and the cast truncates toward zero, so 2.7
				// becomes 2.
				int insIndex = (int)LuaDLL.luaL_checknumber(L, 3);
				element.Initialize(isSelect, insIndex, -1);
				return 0;
			}
			if (num == 4)
			{
				cs.GuiTabPage.Element element = (cs.GuiTabPage.Element)ToLua.CheckObject<cs.GuiTabPage.Element>(L, 1);
				bool isSelect = LuaDLL.luaL_checkboolean(L, 2);
				int insIndex = (int)LuaDLL.luaL_checknumber(L, 3);
				int logicIndex = (int)LuaDLL.luaL_checknumber(L, 4);
				element.Initialize(isSelect, insIndex, logicIndex);
				return 0;
			}
			return LuaDLL.luaL_throw(L, "invalid arguments to method: cs.GuiTabPage.Element.Initialize");
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_LogicIndex(IntPtr L)
	{
		// obj is declared outside the try so the catch can pass it to toluaL_exception, which uses
		// it with the nil-value message.
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			cs.GuiTabPage.Element element = (cs.GuiTabPage.Element)obj;
			int logicIndex = element.LogicIndex;
			LuaDLL.lua_pushinteger(L, logicIndex);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LogicIndex on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_IsSelect(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			cs.GuiTabPage.Element element = (cs.GuiTabPage.Element)obj;
			bool isSelect = element.IsSelect;
			LuaDLL.lua_pushboolean(L, isSelect);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsSelect on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int get_Obj(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			cs.GuiTabPage.Element element = (cs.GuiTabPage.Element)obj;
			cs.GuiObject guiObject = element.Obj;
			// The cast to UnityEngine.Object chooses ToLua's Push overload for Unity objects.
			ToLua.Push(L, (UnityEngine.Object)guiObject);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index Obj on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_LogicIndex(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			cs.GuiTabPage.Element element = (cs.GuiTabPage.Element)obj;
			int logicIndex = (int)LuaDLL.luaL_checknumber(L, 2);
			element.LogicIndex = logicIndex;
			// Setters push nothing onto the Lua stack, so they return 0.
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index LogicIndex on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	private static int set_IsSelect(IntPtr L)
	{
		object obj = null;
		try
		{
			obj = ToLua.ToObject(L, 1);
			cs.GuiTabPage.Element element = (cs.GuiTabPage.Element)obj;
			bool isSelect = LuaDLL.luaL_checkboolean(L, 2);
			element.IsSelect = isSelect;
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, obj, "attempt to index IsSelect on a nil value");
		}
	}
}
