// Stand-in for the Unity engine (UnityEngine): conversions between screen points and UI rectangles.
namespace UnityEngine
{
    public static class RectTransformUtility
    {
        /// <summary>
        /// Screen-space overlay: the host places the root canvas so that world units are screen pixels, so the
        /// screen point is the world point and the camera is not used.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam,
            out Vector2 localPoint)
        {
            localPoint = rect.InverseTransformPoint(screenPoint);
            return true;
        }
    }
}
