/*
 * Sets up the skill-editor world: it fetches the manager singletons in a fixed order, asking for
 * the Lua manager as D2SkillLuaManager, then registers the editor state and switches to it by the
 * name "SkillEditor".
 */
using cs;

public class D2SkillGameWorld : GameWorld
{
    public D2SkillGameWorld(){}

    public override void Initialize()
    {
        Singleton<AssetManager>.Get();
        Singleton<InputManager>.Get();
        Singleton<EventSystem>.Get();
        Singleton<GameStateManager>.Get();
        Singleton<LuaManager>.GetByType( typeof( D2SkillLuaManager ) );
        Singleton<GuiManager>.Get();

        Singleton<GameStateManager>.Get().RegisterState( new D2GameStateSkillEditor() );
        Singleton<GameStateManager>.Get().SetCurrentState( "SkillEditor" );
    }
}
