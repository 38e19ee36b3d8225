// Stand-in for UnityEngine.Collider, Collider2D, RaycastHit2D and Physics2D (Unity engine): colliders keep state; there is no physics world, so rays hit nothing.
namespace UnityEngine
{
    /// <summary>A 3D collision shape; trigger messages name it.</summary>
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    /// <summary>A 2D collision shape.</summary>
    public class Collider2D : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger { get; set; }
    }

    /// <summary>Result of a 2D ray cast; collider is null when nothing was hit.</summary>
    public struct RaycastHit2D
    {
        public Collider2D collider { get; internal set; }
        public Vector2 point { get; internal set; }
        public float distance { get; internal set; }
        public Transform transform => collider != null ? collider.transform : null;

        public static implicit operator bool(RaycastHit2D hit) => hit.collider != null;
    }

    /// <summary>2D physics queries. The stand-in simulates no bodies or shapes, so every ray misses.</summary>
    public static class Physics2D
    {
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance = float.PositiveInfinity) => default;
    }
}
