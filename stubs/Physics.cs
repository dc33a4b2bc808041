// Stand-in for the Unity engine's physics, cameras and input (UnityEngine), plain: a collider is a
// box of its transform's world scale around its position, rays find the nearest one, wheels turn
// with their motor torque and carry their body along its forward axis. No gravity, no forces.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public struct Ray
    {
        public Vector3 origin, direction;
        public Ray(Vector3 origin, Vector3 direction) { this.origin = origin; this.direction = direction.normalized; }
    }

    public struct RaycastHit
    {
        public Collider collider;
        public Vector3 point;
    }

    public class Collider : Component
    {
        public bool isTrigger;

        internal (Vector3, Vector3) Bounds()
        {
            Vector3 c = transform.position, s = transform.lossyScale;
            var h = new Vector3(Math.Abs(s.x), Math.Abs(s.y), Math.Abs(s.z)) / 2;
            return (c - h, c + h);
        }
    }

    /// <summary>No box: it takes no part in rays or contacts.</summary>
    public class WheelCollider : Collider
    {
        public float steerAngle, motorTorque, brakeTorque, rpm;
    }

    public enum RigidbodyInterpolation { None, Interpolate }

    public class Rigidbody : Component
    {
        public float mass = 1, drag;
        public bool useGravity = true, isKinematic;
        public RigidbodyInterpolation interpolation;
        public Vector3 centerOfMass;
    }

    public class Collision
    {
        public Collider collider;
        public GameObject gameObject { get { return collider.gameObject; } }
    }

    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hit) { return Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity); }
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit) { return Raycast(origin, direction, out hit, float.PositiveInfinity); }

        /// <summary>The nearest active collider along the ray, passing over one the ray starts inside.</summary>
        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float maxDistance)
        {
            hit = new RaycastHit();
            Vector3 d = direction.normalized;
            float[] o = { origin.x, origin.y, origin.z }, v = { d.x, d.y, d.z };
            foreach (var c in Player.colliders)
            {
                if (c is WheelCollider || !c.gameObject.activeInHierarchy) continue;
                var (lo, hi) = c.Bounds();
                float[] l = { lo.x, lo.y, lo.z }, h = { hi.x, hi.y, hi.z };
                float near = float.NegativeInfinity, far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    if (Math.Abs(v[i]) < 1e-9f)
                    {
                        if (o[i] < l[i] || o[i] > h[i]) far = float.NegativeInfinity;
                        continue;
                    }
                    float t1 = (l[i] - o[i]) / v[i], t2 = (h[i] - o[i]) / v[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near > far || near <= 0 || near > maxDistance) continue;
                maxDistance = near;
                hit.collider = c;
                hit.point = origin + d * near;
            }
            return hit.collider != null;
        }

        internal static bool Overlap((Vector3, Vector3) a, (Vector3, Vector3) b)
        {
            return a.Item1.x < b.Item2.x && b.Item1.x < a.Item2.x && a.Item1.y < b.Item2.y && b.Item1.y < a.Item2.y
                && a.Item1.z < b.Item2.z && b.Item1.z < a.Item2.z;
        }

        /// <summary>Wheels turn with their motor torque unless braked; a free body rides on its wheels.</summary>
        internal static void Move()
        {
            var wheels = Player.colliders.OfType<WheelCollider>().Where(w => w.gameObject.activeInHierarchy).ToList();
            foreach (var w in wheels) w.rpm = w.brakeTorque > 0 ? 0 : w.motorTorque * 2;
            foreach (var o in Player.objects.ToList())
            {
                var body = o.GetComponent<Rigidbody>();
                if (body == null || body.isKinematic || !o.activeInHierarchy) continue;
                var own = o.transform.Subtree().SelectMany(t => t.gameObject.components.OfType<WheelCollider>()).ToList();
                if (own.Count > 0) o.transform.position += o.transform.forward * (own.Average(w => w.rpm) / 5 * Time.deltaTime);
            }
        }
    }

    public class Camera : Behaviour
    {
        /// <summary>Half the view's height in world units.</summary>
        public float orthographicSize = 5;

        public static Camera main
        {
            get { return Player.objects.Where(o => o.tag == "MainCamera" && o.activeInHierarchy).Select(o => o.GetComponent<Camera>()).FirstOrDefault(c => c != null && c.enabled); }
        }

        float Unit { get { return Screen.height / 2f / orthographicSize; } }

        public Ray ScreenPointToRay(Vector3 p)
        {
            Quaternion r = transform.rotation;
            Vector3 o = transform.position + r * Vector3.right * ((p.x - Screen.width / 2f) / Unit) + r * Vector3.up * ((p.y - Screen.height / 2f) / Unit);
            return new Ray(o, r * Vector3.forward);
        }

        public Vector3 WorldToScreenPoint(Vector3 p)
        {
            Quaternion r = transform.rotation;
            Vector3 d = p - transform.position;
            return new Vector3(Screen.width / 2f + Vector3.Dot(d, r * Vector3.right) * Unit,
                Screen.height / 2f + Vector3.Dot(d, r * Vector3.up) * Unit, Vector3.Dot(d, r * Vector3.forward));
        }
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public Vector2 position;
        public TouchPhase phase;
        public int fingerId;
    }

    public enum KeyCode { Space, Escape, UpArrow, DownArrow, LeftArrow, RightArrow }

    /// <summary>The player's input in this frame, as the start sets it.</summary>
    public static class Input
    {
        public static Vector3 mousePosition;
        public static bool mouseButtonDown, mouseButtonUp;
        public static Touch[] touches = new Touch[0];
        public static readonly HashSet<KeyCode> keysHeld = new HashSet<KeyCode>(), keysDown = new HashSet<KeyCode>();

        public static void Clear()
        {
            mouseButtonDown = mouseButtonUp = false;
            touches = new Touch[0];
            keysHeld.Clear();
            keysDown.Clear();
        }

        public static bool GetMouseButtonDown(int button) { return button == 0 && mouseButtonDown; }
        public static bool GetMouseButtonUp(int button) { return button == 0 && mouseButtonUp; }
        public static int touchCount { get { return touches.Length; } }
        public static Touch GetTouch(int index) { return touches[index]; }
        public static bool GetKey(KeyCode key) { return keysHeld.Contains(key); }
        public static bool GetKey(string name) { return Enum.TryParse(name, true, out KeyCode key) && GetKey(key); }
        public static bool GetKeyDown(KeyCode key) { return keysDown.Contains(key); }

        public static float GetAxis(string axis)
        {
            bool vertical = axis == "Vertical";
            return (GetKey(vertical ? KeyCode.UpArrow : KeyCode.RightArrow) ? 1 : 0) - (GetKey(vertical ? KeyCode.DownArrow : KeyCode.LeftArrow) ? 1 : 0);
        }
    }
}
