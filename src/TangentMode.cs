/// <summary>
/// How a curve key's tangents are meant to be shaped (stored in Keyframe.tangentMode).
/// </summary>
public enum TangentMode
{
    Linear,
    Smooth,
}
