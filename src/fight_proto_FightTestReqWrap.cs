/*
 * Exposes fight.proto.FightTestReq to Lua through ToLua. Register declares the class with a New
 * constructor, string conversion, two methods and a Cmd property backed by getter and setter
 * callbacks. Each callback reads its arguments from the Lua stack, calls the C# object, pushes any
 * result and returns how many values it pushed. A caught exception is passed to toluaL_exception,
 * whose return value the callback returns.
 */
using System;
using LuaInterface;

public class fight_proto_FightTestReqWrap
{
	public static void Register(LuaState L)
	{
		// The registrations between BeginClass and EndClass are attached to this class.
		L.BeginClass(typeof(fight.proto.FightTestReq), typeof(System.Object));
		L.RegFunction("ShouldSerializeCmd", ShouldSerializeCmd);
		L.RegFunction("ResetCmd", ResetCmd);
		L.RegFunction("New", _Createfight_proto_FightTestReq);
		L.RegFunction("__tostring", ToLua.op_ToString);
		L.RegVar("Cmd", get_Cmd, set_Cmd);
		L.EndClass();
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int _Createfight_proto_FightTestReq(IntPtr L)
	{
		try
		{
			int count = LuaDLL.lua_gettop(L);

			// Only a call with no arguments builds an object; for example, New(5) gives a count of
			// 1 and raises a Lua error.
			if (count == 0)
			{
				var obj = new fight.proto.FightTestReq();
				ToLua.PushObject(L, obj);
				return 1;
			}
			else
			{
				return LuaDLL.luaL_throw(L, "invalid arguments to ctor method: fight.proto.FightTestReq.New");
			}
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ShouldSerializeCmd(IntPtr L)
	{
		try
		{
			// The object must be the only argument.
			ToLua.CheckArgsCount(L, 1);
			fight.proto.FightTestReq obj = (fight.proto.FightTestReq)ToLua.CheckObject<fight.proto.FightTestReq>(L, 1);
			bool o = obj.ShouldSerializeCmd();
			LuaDLL.lua_pushboolean(L, o);
			return 1;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int ResetCmd(IntPtr L)
	{
		try
		{
			ToLua.CheckArgsCount(L, 1);
			fight.proto.FightTestReq obj = (fight.proto.FightTestReq)ToLua.CheckObject<fight.proto.FightTestReq>(L, 1);
			obj.ResetCmd();
			return 0;
		}
		catch (Exception e)
		{
			return LuaDLL.toluaL_exception(L, e);
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int get_Cmd(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			fight.proto.FightTestReq obj = (fight.proto.FightTestReq)o;
			int ret = obj.Cmd;
			LuaDLL.lua_pushinteger(L, ret);
			return 1;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Cmd on a nil value");
		}
	}

	[MonoPInvokeCallback(typeof(LuaCSFunction))]
	static int set_Cmd(IntPtr L)
	{
		object o = null;

		try
		{
			o = ToLua.ToObject(L, 1);
			fight.proto.FightTestReq obj = (fight.proto.FightTestReq)o;
			// The cast truncates the Lua number to an int, so 3.7 is stored as 3.
			int arg0 = (int)LuaDLL.luaL_checknumber(L, 2);
			obj.Cmd = arg0;
			return 0;
		}
		catch(Exception e)
		{
			return LuaDLL.toluaL_exception(L, e, o, "attempt to index Cmd on a nil value");
		}
	}
}
