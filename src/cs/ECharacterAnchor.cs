/*
 * Vertical anchors Top, Middle and Bottom numbered 0 to 2; Invalid is -1.
 */
namespace cs
{
    public enum ECharacterAnchor
    {
        Invalid = -1,
        Top,
        Middle,
        Bottom,
    }
}
