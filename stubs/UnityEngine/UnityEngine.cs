// Stand-in for the Unity engine: a plain replacement, with only the members the project calls.
namespace UnityEngine
{
}

namespace UnityEngine.UI
{
}
