// Stand-in for Unity's engine: box colliders, axis-aligned at their transform's position with the
// rotation and scale ignored, a ray that finds the nearest box it enters, and collisions.
using System;

namespace UnityEngine
{
    public abstract class Collider : Component
    {
        public bool isTrigger;
        internal abstract (Vector3 min, Vector3 max) Bounds { get; }

        internal bool Overlaps(Collider other)
        {
            var (a, b) = (Bounds, other.Bounds);
            return a.min.x < b.max.x && b.min.x < a.max.x && a.min.y < b.max.y && b.min.y < a.max.y && a.min.z < b.max.z && b.min.z < a.max.z;
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = new Vector3(1, 1, 1);

        internal override (Vector3 min, Vector3 max) Bounds
        {
            get
            {
                var middle = transform.position + center;
                return (middle - size * 0.5f, middle + size * 0.5f);
            }
        }
    }

    public class Collision
    {
        public Collision(Collider other) { collider = other; }
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        public Transform transform => collider.transform;
    }

    /// <summary>
    /// Empty here; Unity's Ray carries an origin and a direction.
    /// </summary>
    public struct Ray { }

    /// <summary>
    /// Only collider and point are set here; Unity's hit also reports distance, normal and more.
    /// </summary>
    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public static class Physics
    {
        /// <summary>The nearest active box that the ray enters from outside.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo)
        {
            hitInfo = default;
            float nearest = float.PositiveInfinity;
            foreach (var box in Host.Active<BoxCollider>())
            {
                var (min, max) = box.Bounds;
                float enter = Entry(origin.x, direction.x, min.x, max.x, Entry(origin.y, direction.y, min.y, max.y, Entry(origin.z, direction.z, min.z, max.z, 0)));
                float exit = Exit(origin.x, direction.x, min.x, max.x, Exit(origin.y, direction.y, min.y, max.y, Exit(origin.z, direction.z, min.z, max.z, float.PositiveInfinity)));
                if (enter > 0 && enter <= exit && enter < nearest)
                {
                    nearest = enter;
                    hitInfo = new RaycastHit { collider = box, point = origin + direction * enter };
                }
            }
            return hitInfo.collider != null;
        }

        static float Entry(float origin, float direction, float min, float max, float enter) =>
            direction == 0 ? (origin > min && origin < max ? enter : float.PositiveInfinity) : Math.Max(enter, Math.Min((min - origin) / direction, (max - origin) / direction));

        static float Exit(float origin, float direction, float min, float max, float exit) =>
            direction == 0 ? exit : Math.Min(exit, Math.Max((min - origin) / direction, (max - origin) / direction));
    }
}
