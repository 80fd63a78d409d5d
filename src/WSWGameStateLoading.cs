/*
 * A state named Loading whose entry runs the main-scene Lua init script; leaving it just returns
 * true.
 */
using cs;

public class WSWGameStateLoading : GameState
{
	public override string GetName()
	{
		return m_strName;
	}

	public override bool OnEnterState(GameState a_preState)
	{
		Singleton<LuaManager>.Get().DoFile("Main/Script/MainScene/InitMainScene");
		return true;
	}

	public override bool OnLeaveState(GameState a_nextState)
	{
		return true;
	}

	string m_strName = "Loading";
}
