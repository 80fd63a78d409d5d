/*
 * Four game states for the state manager: pre-loading, login, main and battle, each identified by
 * the fixed string GetName returns. Entering pre-loading runs the base Lua init script. Battle
 * forwards each tick's elapsed time to the D2BattleMain singleton. Every enter and leave hook here
 * returns true.
 */
using cs;

public class D2GameStatePreLoading : GameState
{
    public override string GetName()
    {
        return m_strName;
    }

    public override bool OnEnterState(GameState a_preState)
    {
        Singleton<LuaManager>.Get().DoFile("Base/Scripts/InitGameBase.lua");
        return true;
    }

    public override bool OnLeaveState(GameState a_nextState)
    {
        return true;
    }

    public override void Tick(float a_fElapsed)
    {

    }

    /// <summary>
    /// D2GameWorld selects the first state by this exact string, so a rename has to change both
    /// places together.
    /// </summary>
    string m_strName = "PreLoading";
}

public class D2GameStateLogin : GameState
{
	public override string GetName()
	{
		return m_strName;
	}
		
	public override bool OnEnterState(GameState a_preState)
	{
		return true;
	}

	public override bool OnLeaveState(GameState a_nextState)
	{
		return true;
	}

	string m_strName = "Login";
}

public class D2GameStateMain : GameState
{
	public override string GetName()
	{
		return m_strName;
	}

	public override bool OnEnterState(GameState a_preState)
	{
		return true;
	}

	public override bool OnLeaveState(GameState a_nextState)
	{
		return true;
	}

	string m_strName = "Main";
}
    
public class D2GameStateBattle : GameState
{
    public override string GetName()
    {
        return m_strName;
    }

    public override bool OnEnterState(GameState a_preState)
    {
        return true;
    }

    public override bool OnLeaveState(GameState a_nextState)
    {
        return true;
    }

    public override void Tick(float a_fElapsed)
    {
        Singleton<D2BattleMain>.Get().Tick(a_fElapsed);
    }

    string m_strName = "Battle";
}
