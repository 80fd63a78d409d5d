using System;
using LuaInterface;

/// <summary>
/// Registers every generated *Wrap class with a Lua state, each inside its namespace's module.
/// </summary>
public static class LuaBinder
{
	public static void Bind(LuaState L)
	{
		L.BeginModule(null);
		L.BeginModule("cs");
		cs_EGuiObjectTypeWrap.Register(L);
		cs_ELogColorWrap.Register(L);
		cs_HttpListenerWrap.Register(L);
		L.BeginModule("GuiTabPage");
		cs_GuiTabPage_ElementWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.BeginModule("fight");
		L.BeginModule("proto");
		fight_proto_FightTestReqWrap.Register(L);
		L.EndModule();
		L.EndModule();
		L.EndModule();
	}
}
