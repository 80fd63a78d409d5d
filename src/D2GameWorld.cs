/*
 * A game world that, after base initialisation, registers the four D2 states and makes pre-loading
 * the current one. Clear destroys the battle singleton after the base clear. RegisterGameEvent
 * exposes every ED2EventID member to Lua and to the event system under the same name and number.
 */
using System;
using UnityEngine;
using cs;
using LuaInterface;

public class D2GameWorld : GameWorld
{
	public D2GameWorld() : base()
	{

	}
		
	public override void Initialize()
	{
		base.Initialize();
        _SetupGameState();			
	}

	public override void Tick(float a_fElapsed)
	{
		base.Tick(a_fElapsed);
	}

	public override void Clear()
	{
		base.Clear();
        Singleton<D2BattleMain>.Destroy();
	}

	public override void RegisterGameEvent(LuaTable a_table)
	{
		base.RegisterGameEvent(a_table);

		Array enumValues = Enum.GetValues(typeof(ED2EventID));
		for (int i = 0; i < enumValues.Length; i++)
		{
			string szEventName = enumValues.GetValue(i).ToString();
			int nEventID = (int)enumValues.GetValue(i);
			// For a member whose value is 3, the Lua table and the event system both get its name
			// paired with 3.
			a_table[szEventName] = nEventID;
			Singleton<EventSystem>.Get().DefineEvent(nEventID, szEventName);
		}
	}

    private void _SetupGameState()
    {
        Singleton<GameStateManager>.Get().RegisterState(new D2GameStatePreLoading());
        Singleton<GameStateManager>.Get().RegisterState(new D2GameStateLogin());
        Singleton<GameStateManager>.Get().RegisterState(new D2GameStateMain());
        Singleton<GameStateManager>.Get().RegisterState(new D2GameStateBattle());

        Singleton<GameStateManager>.Get().SetCurrentState("PreLoading");
    }
}
