// Stand-in for the Unity engine, which is not rebuilt: mouse input, the camera and a raycast against
// box colliders. One screen pixel is one world unit from the camera's position; rays run along z.
using System;
using System.Linq;

namespace UnityEngine
{
    public struct Vector3
    {
        public float x, y, z;

        public Vector3(float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        public static Vector3 operator -(Vector3 a, Vector3 b) => new Vector3(a.x - b.x, a.y - b.y, a.z - b.z);
        public override string ToString() => $"({x}, {y}, {z})";
    }

    public static class Input
    {
        public static Vector3 mousePosition;
        internal static bool held, down, up;

        /// <summary>
        /// The button argument is ignored, so every button reads as the one pointer, while Unity
        /// tracks each button apart.
        /// </summary>
        public static bool GetMouseButtonDown(int button) => down;
        public static bool GetMouseButton(int button) => held;
        public static bool GetMouseButtonUp(int button) => up;
    }

    public static class Cursor
    {
        public static bool visible;
    }

    public struct Ray
    {
        public Vector3 origin;
    }

    public struct RaycastHit
    {
        public Collider collider;
    }

    public class Collider : Component
    {
        public Vector3 size = new Vector3(1, 1, 1);
    }

    public class Camera : Component
    {
        /// <summary>
        /// Here the first object with a camera counts, while Unity takes the camera tagged
        /// MainCamera.
        /// </summary>
        public static Camera main =>
            PlayerLoop.objects.Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null);

        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            var eye = gameObject.transform.position;
            return new Vector3(eye.x + p.x, eye.y + p.y, eye.z + p.z);
        }

        public Ray ScreenPointToRay(Vector3 p) => new Ray { origin = ScreenToWorldPoint(p) };
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            var o = ray.origin;
            hit = new RaycastHit
            {
                collider = PlayerLoop.objects.Where(g => g.activeSelf).Select(g => g.GetComponent<Collider>())
                    .FirstOrDefault(c => c != null && Within(o.x, c.gameObject.transform.position.x, c.size.x)
                        && Within(o.y, c.gameObject.transform.position.y, c.size.y)
                        && o.z <= c.gameObject.transform.position.z + c.size.z / 2)
            };
            return hit.collider != null;
        }

        static bool Within(float point, float centre, float size) => Math.Abs(point - centre) <= size / 2;
    }
}
