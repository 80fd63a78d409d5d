// Stand-in for the Unity engine's Scripting namespace, which the code imports and otherwise leaves unused.
namespace UnityEngine.Scripting
{
}
