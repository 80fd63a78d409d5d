/*
 * A game state named "SkillEditor": entering it runs the skill editor's Lua entry script, each
 * tick forwards elapsed time to the D2BattleMain singleton, and leaving always succeeds.
 */
using cs;

public class D2GameStateSkillEditor : GameState
{
    string m_strName = "SkillEditor";

    public D2GameStateSkillEditor(){}

    public override string GetName(){ return m_strName; }

    public override bool OnEnterState( GameState a_preState )
    {
        Singleton<LuaManager>.Get().DoFile( "Assets/Programs/Skill/Editor/Src/InitSkillMain.lua" );

        return true;
    }

    public override bool OnLeaveState( GameState a_nextState )
    {
        return true;
    }

    public override void Tick( float a_fElapsed )
    {
        Singleton<D2BattleMain>.Get().Tick( a_fElapsed );
    }
}
