/*
 * Exposes the enum cs.ELogColor to Lua as a read-only table. Register opens an enum table, binds
 * each named member, including the Invalid and Count entries, to a getter callback, and adds an
 * IntToEnum converter. It then installs CheckType and Push into the generic TypeTraits and
 * StackTraits slots. Each getter pushes one fixed enum value and reports one result.
 */
using System;
using LuaInterface;

public class cs_ELogColorWrap
{
	public static void Register(LuaState L)
    {
		// BeginEnum and EndEnum must bracket every RegVar and RegFunction call, because the
		// members are attached to the table opened here.
		L.BeginEnum(typeof(cs.ELogColor));
		// Passing null as the setter leaves the field with no write callback from this class;
		// reading it calls the getter on each access.
		L.RegVar("Invalid", get_Invalid, null);
		L.RegVar("Aqua", get_Aqua, null);
		L.RegVar("Black", get_Black, null);
		L.RegVar("Blue", get_Blue, null);
		L.RegVar("Brown", get_Brown, null);
		L.RegVar("DarkBlue", get_DarkBlue, null);
		L.RegVar("Fuchsia", get_Fuchsia, null);
		L.RegVar("Green", get_Green, null);
		L.RegVar("Grey", get_Grey, null);
		L.RegVar("LightBlue", get_LightBlue, null);
		L.RegVar("Lime", get_Lime, null);
		L.RegVar("Maroon", get_Maroon, null);
		L.RegVar("Navy", get_Navy, null);
		L.RegVar("Olive", get_Olive, null);
		L.RegVar("Orange", get_Orange, null);
		L.RegVar("Purple", get_Purple, null);
		L.RegVar("Red", get_Red, null);
		L.RegVar("Silver", get_Silver, null);
		L.RegVar("Teal", get_Teal, null);
		L.RegVar("White", get_White, null);
		L.RegVar("Yellow", get_Yellow, null);
		// Count is registered and pushed exactly like the colour members, so Lua sees it as an
		// ordinary enum value.
		L.RegVar("Count", get_Count, null);
		L.RegFunction("IntToEnum", IntToEnum);
		L.EndEnum();
		// Installed after EndEnum so that generic code which checks or pushes a cs.ELogColor goes
		// through CheckType and Push below.
		TypeTraits<cs.ELogColor>.Check = CheckType;
		StackTraits<cs.ELogColor>.Push = Push;
	}

	static void Push(IntPtr L, cs.ELogColor arg)
    {
		ToLua.Push(L, arg);
	}

	/// <summary>
	/// Defers to CheckEnumType with the concrete enum type, testing the Lua value at stack index
	/// pos.
	/// </summary>
	static bool CheckType(IntPtr L, int pos)
    {
		return TypeChecker.CheckEnumType(typeof(cs.ELogColor), L, pos);
	}

	/// <summary>
	/// The attribute marks the static method as a LuaCSFunction callback that native Lua code can
	/// call through a function pointer.
	/// </summary>
	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Invalid(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Invalid);
		// The return value is the number of results left on the Lua stack for the caller, here the
		// single pushed enum.
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Aqua(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Aqua);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Black(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Black);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Blue(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Blue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Brown(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Brown);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_DarkBlue(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.DarkBlue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Fuchsia(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Fuchsia);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Green(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Green);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Grey(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Grey);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_LightBlue(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.LightBlue);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Lime(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Lime);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Maroon(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Maroon);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Navy(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Navy);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Olive(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Olive);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Orange(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Orange);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Purple(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Purple);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Red(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Red);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Silver(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Silver);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Teal(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Teal);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_White(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.White);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Yellow(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Yellow);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Count(IntPtr L)
	{
		ToLua.Push(L, cs.ELogColor.Count);
		return 1;
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int IntToEnum(IntPtr L)
	{
		// Reads argument 1 as a number and truncates it toward zero, so 3.7 becomes 3 and -1.5
		// becomes -1.
		int arg0 = (int)LuaDLL.lua_tonumber(L, 1);
		// A C# enum cast accepts any int, so a number outside the named members yields an unnamed
		// ELogColor value instead of an error.
		cs.ELogColor o = (cs.ELogColor)arg0;
		ToLua.Push(L, o);
		return 1;
	}
}
