// Stand-in for the Unity engine: the UI namespace, filled as the GUI code lands.
namespace UnityEngine.UI
{
}
