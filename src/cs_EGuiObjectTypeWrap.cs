/*
 * Exposes the enum cs.EGuiObjectType to Lua as a read-only table with one field per named value
 * and an IntToEnum converter. Register also installs this class's check and push delegates into
 * the generic type traits.
 */
using System;
using LuaInterface;

public class cs_EGuiObjectTypeWrap
{
	public static void Register(LuaState L)
    {
		L.BeginEnum(typeof(cs.EGuiObjectType));
		L.RegVar("UI", get_UI, null);
		L.RegVar("Node", get_Node, null);
		L.RegVar("SceneUI", get_SceneUI, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		TypeTraits<cs.EGuiObjectType>.Check = CheckType;
		StackTraits<cs.EGuiObjectType>.Push = Push;
	}

	static void Push(IntPtr L, cs.EGuiObjectType arg)
    {
		ToLua.Push(L, arg);
	}

	static bool CheckType(IntPtr L, int pos)
    {
		return TypeChecker.CheckEnumType(typeof(cs.EGuiObjectType), L, pos);
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_UI(IntPtr L)
	{
		ToLua.Push(L, cs.EGuiObjectType.UI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Node(IntPtr L)
	{
		ToLua.Push(L, cs.EGuiObjectType.Node);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_SceneUI(IntPtr L)
	{
		ToLua.Push(L, cs.EGuiObjectType.SceneUI);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// The double is cast to int, so a fractional number such as 2.9 truncates toward zero to 2
		// before the enum cast.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		cs.EGuiObjectType o = (cs.EGuiObjectType)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
