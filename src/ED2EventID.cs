/// <summary>
/// Game event IDs numbered from 3, so PreloadProgressChanged is 4 and Count is 9.
/// </summary>
public enum ED2EventID
{
    Invalid = 3,

    PreloadProgressChanged,
    PreloadDone,
    FrameSyncNetReconnectStart,
    FrameSyncNetReconnectSuccess,
    FrameSyncNetReconnectFail,

    Count,
}
