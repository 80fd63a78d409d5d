/*
 * Game states Splash to Main numbered 0 to 5; Count is 6 and Invalid is -1.
 */
namespace cs
{
    public enum EGameState
    {
        Invalid = -1,

        Splash,
        Preloading,
        Login,
        CreateRole,
        Loading,
        Main,

        Count,
    }
}
