/// <summary>
/// Frame command kinds; FireSKill is 1, and Count, 2, follows it.
/// </summary>
public enum EFrameCommandType
{
    Invalid = 0,
    FireSKill,

    Count
}
