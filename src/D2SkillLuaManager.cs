/// <summary>
/// A Lua manager whose file loader is a new D2SkillLuaLoader, which registers itself globally.
/// </summary>
public class D2SkillLuaManager : cs.LuaManager
{
    public D2SkillLuaManager()
    {
    }

    protected override void _CreateFileLoader()
    {
        new D2SkillLuaLoader();
    }
}
