// Stand-in for UnityEngine.Camera (Unity engine): keeps the projection settings and converts between world, screen and viewport points; renders nothing.
namespace UnityEngine
{
    /// <summary>
    /// A camera looking along its transform's forward axis. Screen points are pixels from the bottom-left
    /// of the camera's viewport rect on the Screen; a point's z is its distance in front of the camera.
    /// </summary>
    public class Camera : Behaviour
    {
        public float fieldOfView { get; set; } = 60f;
        public bool orthographic { get; set; }
        public float orthographicSize { get; set; } = 5f;
        public float nearClipPlane { get; set; } = 0.3f;

        /// <summary>Viewport rect as fractions of the screen (0..1).</summary>
        public Rect rect { get; set; } = new Rect(0f, 0f, 1f, 1f);

        public Rect pixelRect => new Rect(rect.x * Screen.width, rect.y * Screen.height, rect.width * Screen.width, rect.height * Screen.height);
        public int pixelWidth => Mathf.Max(1, Mathf.RoundToInt(pixelRect.width));
        public int pixelHeight => Mathf.Max(1, Mathf.RoundToInt(pixelRect.height));

        private float? _aspect;

        /// <summary>Width over height of the viewport unless set explicitly.</summary>
        public float aspect { get => _aspect ?? (float)pixelWidth / pixelHeight; set => _aspect = value; }

        /// <summary>The first enabled, active camera tagged "MainCamera", else the first enabled, active camera; null when there is none.</summary>
        public static Camera main
        {
            get
            {
                Camera first = null;
                foreach (Camera c in FindObjectsOfType<Camera>())
                {
                    if (!c.enabled) continue;
                    if (c.CompareTag("MainCamera")) return c;
                    if (first == null) first = c;
                }
                return first;
            }
        }

        /// <summary>Half the view height at the distance in front of the camera.</summary>
        private float HalfHeightAt(float distance) =>
            orthographic ? orthographicSize : distance * Mathf.Tan(fieldOfView * 0.5f * Mathf.Deg2Rad);

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            float hh = HalfHeightAt(p.z), hw = hh * aspect;
            Vector3 local = new Vector3((p.x * 2f - 1f) * hw, (p.y * 2f - 1f) * hh, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToViewportPoint(Vector3 world)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (world - transform.position);
            float hh = HalfHeightAt(local.z), hw = hh * aspect;
            if (hh == 0f) return new Vector3(0.5f, 0.5f, local.z);
            return new Vector3((local.x / hw + 1f) * 0.5f, (local.y / hh + 1f) * 0.5f, local.z);
        }

        public Vector3 ViewportToScreenPoint(Vector3 p) => new Vector3(p.x * pixelWidth + pixelRect.x, p.y * pixelHeight + pixelRect.y, p.z);

        public Vector3 ScreenToViewportPoint(Vector3 p) => new Vector3((p.x - pixelRect.x) / pixelWidth, (p.y - pixelRect.y) / pixelHeight, p.z);

        public Vector3 ScreenToWorldPoint(Vector3 p) => ViewportToWorldPoint(ScreenToViewportPoint(p));

        public Vector3 WorldToScreenPoint(Vector3 world) => ViewportToScreenPoint(WorldToViewportPoint(world));
    }
}
