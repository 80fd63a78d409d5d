// Stand-in for the Unity engine's RectTransformUtility: screen points to a rect's local space.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>
        /// The point through the camera (as is without one) in rect's local space; true when it
        /// falls inside the rect.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            Vector3 world = cam == null ? (Vector3)screenPoint : cam.ScreenToWorldPoint(screenPoint);
            localPoint = rect.InverseTransformPoint(world);
            return rect.rect.Contains(localPoint);
        }
    }
}
