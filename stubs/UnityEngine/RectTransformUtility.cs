// Stand-in for UnityEngine.RectTransformUtility (Unity engine): conversions between screen points and RectTransform space.
// In the stand-in, screen-space canvases lay UI out in world units equal to screen pixels, so a camera matters only
// for world-space canvases.
namespace UnityEngine
{
    /// <summary>Screen/UI coordinate helpers.</summary>
    public static class RectTransformUtility
    {
        /// <summary>The screen point of a world point: the point itself without a camera, else the camera's projection.</summary>
        public static Vector2 WorldToScreenPoint(Camera cam, Vector3 worldPoint) =>
            cam == null ? new Vector2(worldPoint.x, worldPoint.y) : (Vector2)cam.WorldToScreenPoint(worldPoint);

        /// <summary>
        /// The point in the rect's local space under the screen point (on the rect's plane). False when the
        /// camera's ray through the point runs parallel to the plane or away from it.
        /// </summary>
        public static bool ScreenPointToLocalPointInRectangle(RectTransform rect, Vector2 screenPoint, Camera cam, out Vector2 localPoint)
        {
            localPoint = Vector2.zero;
            Canvas canvas = rect.GetComponentInParent<Canvas>();
            if (cam == null || canvas == null || canvas.renderMode != RenderMode.WorldSpace)
            {
                localPoint = rect.InverseTransformPoint(new Vector3(screenPoint.x, screenPoint.y, rect.position.z));
                return true;
            }
            Vector3 origin = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, cam.nearClipPlane));
            Vector3 dir = cam.ScreenToWorldPoint(new Vector3(screenPoint.x, screenPoint.y, cam.nearClipPlane + 1f)) - origin;
            Vector3 normal = rect.rotation * Vector3.forward;
            float denom = Vector3.Dot(dir, normal);
            if (Mathf.Abs(denom) < 1e-6f) return false;
            float t = Vector3.Dot(rect.position - origin, normal) / denom;
            if (t < 0f) return false;
            localPoint = rect.InverseTransformPoint(origin + dir * t);
            return true;
        }

        /// <summary>The rect in local space with its corners moved to whole screen pixels (unchanged on world-space canvases).</summary>
        public static Rect PixelAdjustRect(RectTransform rectTransform, Canvas canvas)
        {
            Rect r = rectTransform.rect;
            if (canvas == null || canvas.renderMode == RenderMode.WorldSpace || canvas.scaleFactor == 0f) return r;
            Vector3 lo = rectTransform.TransformPoint(new Vector3(r.xMin, r.yMin, 0f));
            Vector3 hi = rectTransform.TransformPoint(new Vector3(r.xMax, r.yMax, 0f));
            lo = rectTransform.InverseTransformPoint(new Vector3(Mathf.Round(lo.x), Mathf.Round(lo.y), lo.z));
            hi = rectTransform.InverseTransformPoint(new Vector3(Mathf.Round(hi.x), Mathf.Round(hi.y), hi.z));
            return new Rect(lo.x, lo.y, hi.x - lo.x, hi.y - lo.y);
        }
    }
}
