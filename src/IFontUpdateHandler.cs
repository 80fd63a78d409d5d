/// <summary>
/// A contract for objects told, through one method, that a font texture changed.
/// </summary>
public interface IFontUpdateHandler
{
    void FontTextureChanged();
}
