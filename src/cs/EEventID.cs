/*
 * Base event IDs: GameStateChanged is 1 and BaseCount is 2.
 */
namespace cs
{
    public enum EEventID
    {
        BaseInvalid = 0,

        GameStateChanged,

        BaseCount,
    }
}
