// Stand-in for the Unity engine's cameras, box colliders and ray casts, not the engine. Cameras are
// orthographic and look along +z.
using System.Linq;

namespace UnityEngine
{
    /// <summary>
    /// Both ray casts test only box colliders through Meet's slab test, and cameras map screen to
    /// world by the orthographic size alone.
    /// </summary>
    public struct Ray
    {
        public Vector3 origin, direction;

        /// <summary>
        /// Unlike Unity's Ray, the direction is not normalized, so hit distances count multiples of
        /// its length.
        /// </summary>
        public Ray(Vector3 origin, Vector3 direction)
        {
            this.origin = origin;
            this.direction = direction;
        }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public float distance;
    }

    public struct RaycastHit2D
    {
        public Collider2D collider;
        public float distance;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 size = Vector3.one;
    }

    public class Collider2D : Component
    {
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 size = new Vector2(1, 1);
    }

    public static class Physics
    {
        /// <summary>The nearest box collider that the ray meets within maxDistance.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance)
        {
            hitInfo = default;
            foreach (var box in Engine.Live<BoxCollider>())
            {
                var middle = box.transform.position;
                float? distance = Meet(ray.origin, ray.direction, middle - box.size / 2, middle + box.size / 2);
                if (distance <= maxDistance && (hitInfo.collider == null || distance < hitInfo.distance))
                    hitInfo = new RaycastHit { collider = box, distance = distance.Value };
            }
            return hitInfo.collider != null;
        }

        /// <summary>How far along the ray it enters the box (0 when it starts inside), or null when it misses.</summary>
        internal static float? Meet(Vector3 origin, Vector3 direction, Vector3 min, Vector3 max)
        {
            float near = 0, far = float.MaxValue;
            for (int i = 0; i < 3; i++)
            {
                if (direction[i] == 0)
                {
                    if (origin[i] < min[i] || origin[i] > max[i]) return null;
                    continue;
                }
                float a = (min[i] - origin[i]) / direction[i], b = (max[i] - origin[i]) / direction[i];
                near = System.Math.Max(near, System.Math.Min(a, b));
                far = System.Math.Min(far, System.Math.Max(a, b));
            }
            // Unity's 3D Physics.Raycast does not report a collider the ray starts inside, but
            // here Meet gives 0 and Raycast returns it.
            return near <= far ? near : (float?)null;
        }
    }

    public static class Physics2D
    {
        /// <summary>The nearest 2D box collider on the mask's layers that the segment meets.</summary>
        public static RaycastHit2D Raycast(Vector2 origin, Vector2 direction, float distance, int layerMask)
        {
            var hit = default(RaycastHit2D);
            foreach (var box in Engine.Live<BoxCollider2D>().Where(b => (layerMask & 1 << b.gameObject.layer) != 0))
            {
                var middle = box.transform.position;
                // The ray stays at z 0 and the box reaches one unit either way in z, so boxes set
                // beyond ±1 in z are missed, whereas Unity's 2D casts ignore z.
                var half = new Vector3(box.size.x / 2, box.size.y / 2, 1);
                float? along = Physics.Meet(new Vector3(origin.x, origin.y, 0), direction, middle - half, middle + half);
                if (along <= distance && (hit.collider == null || along < hit.distance))
                    hit = new RaycastHit2D { collider = box, distance = along.Value };
            }
            return hit;
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>Half the height of the view, in world units.</summary>
        public float orthographicSize = 5;
        public int pixelWidth => Screen.width;
        public static Camera main => Engine.Live<Camera>().FirstOrDefault(c => c.CompareTag("MainCamera"));
        private float halfWidth => orthographicSize * Screen.width / Screen.height;

        public Vector3 ScreenToWorldPoint(Vector3 position)
        {
            var eye = transform.position;
            return new Vector3(eye.x + (2 * position.x / Screen.width - 1) * halfWidth,
                eye.y + (2 * position.y / Screen.height - 1) * orthographicSize, eye.z + position.z);
        }

        public Vector3 WorldToScreenPoint(Vector3 position)
        {
            var eye = transform.position;
            return new Vector3((position.x - eye.x + halfWidth) * Screen.width / (2 * halfWidth),
                (position.y - eye.y + orthographicSize) * Screen.height / (2 * orthographicSize), position.z - eye.z);
        }

        public Ray ScreenPointToRay(Vector3 position) => new Ray(ScreenToWorldPoint(new Vector3(position.x, position.y, 0)), Vector3.forward);
    }
}
