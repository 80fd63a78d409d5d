/*
 * Declares a parameterless, void callback type in the D2 namespace.
 */
namespace D2
{
    public delegate void OnEffectFinished();
}
