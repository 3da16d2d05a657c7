// Stand-in for the game engine's camera, screen, input, colliders and ray casts (UnityEngine).
using System;
using System.Linq;

namespace UnityEngine
{
    public class Camera : Behaviour
    {
        public float fieldOfView = 60;
        public bool orthographic;
        public float orthographicSize = 5;
        public float nearClipPlane = 0.3f;

        /// <summary>The first enabled camera tagged MainCamera.</summary>
        public static Camera main
        {
            get { return Host.Live<Camera>().FirstOrDefault(c => c.enabled && c.tag == "MainCamera"); }
        }

        float HalfHeight(float depth)
        {
            return orthographic ? orthographicSize : (float)Math.Tan(fieldOfView * Math.PI / 360) * depth;
        }

        float Aspect { get { return (float)Screen.width / Screen.height; } }

        /// <summary>A screen point in pixels with z the distance before the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p)
        {
            float h = HalfHeight(p.z);
            var local = new Vector3((p.x / Screen.width * 2 - 1) * h * Aspect, (p.y / Screen.height * 2 - 1) * h, p.z);
            return transform.position + transform.rotation * local;
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Vector3 local = Quaternion.Inverse(transform.rotation) * (p - transform.position);
            float h = HalfHeight(local.z);
            if (h == 0) h = 1e-6f;
            return new Vector3((local.x / (h * Aspect) + 1) / 2 * Screen.width, (local.y / h + 1) / 2 * Screen.height, local.z);
        }

        public Vector3 ViewportToWorldPoint(Vector3 p)
        {
            return ScreenToWorldPoint(new Vector3(p.x * Screen.width, p.y * Screen.height, p.z));
        }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Vector3 near = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane));
            Vector3 far = ScreenToWorldPoint(new Vector3(p.x, p.y, nearClipPlane + 1));
            return new Ray(near, far - near);
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Begin at 1280 by 720 instead of the real display size that Unity reports.
        /// </summary>
        public static int width = 1280, height = 720;
        public static int sleepTimeout;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public enum KeyCode { None, A, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z, Space, Escape, Return }

    public static class Input
    {
        public static Vector3 mousePosition { get { return Host.mouse; } }
        /// <summary>
        /// Only button 0 is ever reported here, while Unity also reports the right and middle
        /// buttons, 1 and 2.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Host.mouseDownFrame == Host.frameCount; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && Host.mouseUpFrame == Host.frameCount; }
        public static bool GetMouseButton(int button) { return button == 0 && Host.mouseHeld; }
        public static bool GetKeyDown(KeyCode key) { return Host.keys.Contains(key); }
    }

    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
        public Transform transform { get { return collider is null ? null : collider.transform; } }
    }

    /// <summary>A collider as an axis-aligned box in the world.</summary>
    public abstract class ColliderBase : Component
    {
        public bool enabled = true;
        internal abstract Vector3 LocalCenter { get; }
        internal abstract Vector3 LocalSize { get; }

        internal bool Live { get { return enabled && !destroyed && gameObject.activeInHierarchy; } }

        /// <summary>
        /// Every collider, whatever its kind, is tested as the world axis-aligned box around its
        /// eight transformed corners. A rotated box therefore catches hits over a larger region
        /// than in Unity, which tests the oriented shape.
        /// </summary>
        internal void WorldBox(out Vector3 min, out Vector3 max)
        {
            min = new Vector3(float.MaxValue, float.MaxValue, float.MaxValue);
            max = -min;
            Vector3 c = LocalCenter, h = LocalSize / 2;
            for (int i = 0; i < 8; i++)
            {
                Vector3 p = transform.TransformPoint(c + new Vector3((i & 1) == 0 ? -h.x : h.x, (i & 2) == 0 ? -h.y : h.y, (i & 4) == 0 ? -h.z : h.z));
                min = new Vector3(Math.Min(min.x, p.x), Math.Min(min.y, p.y), Math.Min(min.z, p.z));
                max = new Vector3(Math.Max(max.x, p.x), Math.Max(max.y, p.y), Math.Max(max.z, p.z));
            }
        }

        /// <summary>Slab test; returns the distance along the ray or -1.</summary>
        internal float Hit(Ray ray)
        {
            // Because t0 starts at 0, a ray whose origin lies inside the box hits it at distance
            // 0, whereas Unity's Raycast does not detect colliders that contain the origin.
            WorldBox(out Vector3 min, out Vector3 max);
            double t0 = 0, t1 = double.MaxValue;
            float[] o = { ray.origin.x, ray.origin.y, ray.origin.z }, d = { ray.direction.x, ray.direction.y, ray.direction.z };
            float[] lo = { min.x, min.y, min.z }, hi = { max.x, max.y, max.z };
            for (int i = 0; i < 3; i++)
            {
                if (Math.Abs(d[i]) < 1e-9) { if (o[i] < lo[i] || o[i] > hi[i]) return -1; continue; }
                double a = (lo[i] - o[i]) / d[i], b = (hi[i] - o[i]) / d[i];
                t0 = Math.Max(t0, Math.Min(a, b));
                t1 = Math.Min(t1, Math.Max(a, b));
            }
            return t0 <= t1 ? (float)t0 : -1;
        }
    }

    public class Collider : ColliderBase
    {
        internal override Vector3 LocalCenter { get { return Vector3.zero; } }
        internal override Vector3 LocalSize { get { return Vector3.one; } }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
        internal override Vector3 LocalCenter { get { return center; } }
        internal override Vector3 LocalSize { get { return size; } }
    }

    public class Collider2D : ColliderBase
    {
        internal override Vector3 LocalCenter { get { return Vector3.zero; } }
        internal override Vector3 LocalSize { get { return Vector3.one; } }
    }

    public class BoxCollider2D : Collider2D
    {
        public Vector2 offset;
        public Vector2 size = new Vector2(1, 1);
        internal override Vector3 LocalCenter { get { return offset; } }
        internal override Vector3 LocalSize { get { return new Vector3(size.x, size.y, 0); } }
    }

    public class Rigidbody : Component
    {
        public Vector3 angularVelocity;
    }

    public static class Physics
    {
        /// <summary>The nearest enabled 3D collider of an active object along the ray.</summary>
        public static bool Raycast(Ray ray, out RaycastHit hit)
        {
            hit = default(RaycastHit);
            ColliderBase best = Host.Nearest(ray, c => c is Collider, out float dist);
            if (best is null) return false;
            hit = new RaycastHit { collider = (Collider)best, point = ray.origin + ray.direction * dist };
            return true;
        }
    }
}
