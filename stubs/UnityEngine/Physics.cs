// Stand-in for the Unity engine (not Unity's code): plain physics. A BoxCollider is an axis-aligned
// box scaled by its object's localScale; raycasts find the nearest one. Overlaps send trigger messages
// when one object has a Rigidbody, collision messages when one has a non-kinematic one. No gravity.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Collider : Component
    {
        public bool enabled { get; set; } = true;
        public bool isTrigger;
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        /// <summary>
        /// The box ignores rotation and parent scale and takes only localScale, unlike Unity, whose
        /// BoxCollider follows the object's full rotation and lossy scale.
        /// </summary>
        internal void Bounds(out Vector3 min, out Vector3 max)
        {
            Vector3 s = transform.localScale;
            Vector3 c = transform.position + new Vector3(center.x * s.x, center.y * s.y, center.z * s.z);
            Vector3 half = new Vector3(Mathf.Abs(size.x * s.x), Mathf.Abs(size.y * s.y), Mathf.Abs(size.z * s.z)) / 2;
            min = c - half;
            max = c + half;
        }
    }

    public class Rigidbody : Component
    {
        public bool isKinematic;
    }

    /// <summary>
    /// Collision carries only the other collider, unlike Unity's, which also gives contact points,
    /// relative velocity and impulse.
    /// </summary>
    public class Collision
    {
        public Collider collider { get; }
        public GameObject gameObject => collider.gameObject;
        internal Collision(Collider collider) { this.collider = collider; }
    }

    public static class Physics
    {
        static HashSet<(BoxCollider, BoxCollider)> touching = new HashSet<(BoxCollider, BoxCollider)>();

        static List<BoxCollider> Boxes() => Host.objects.Where(g => g.activeInHierarchy)
            .SelectMany(g => g.components.OfType<BoxCollider>()).Where(b => b.enabled).ToList();

        public static bool Raycast(Ray ray, out RaycastHit hit) => Raycast(ray.origin, ray.direction, out hit, float.PositiveInfinity);

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hit, float distance)
        {
            hit = default;
            Vector3 d = direction.normalized;
            float[] o = { origin.x, origin.y, origin.z }, dir = { d.x, d.y, d.z };
            foreach (BoxCollider box in Boxes())
            {
                box.Bounds(out Vector3 min3, out Vector3 max3);
                float[] min = { min3.x, min3.y, min3.z }, max = { max3.x, max3.y, max3.z };
                if (Enumerable.Range(0, 3).All(i => o[i] > min[i] && o[i] < max[i])) continue;
                float near = 0, far = float.PositiveInfinity;
                for (int i = 0; i < 3; i++)
                {
                    if (Math.Abs(dir[i]) < 1e-9f)
                    {
                        if (o[i] < min[i] || o[i] > max[i]) far = -1;
                        continue;
                    }
                    float t1 = (min[i] - o[i]) / dir[i], t2 = (max[i] - o[i]) / dir[i];
                    near = Math.Max(near, Math.Min(t1, t2));
                    far = Math.Min(far, Math.Max(t1, t2));
                }
                if (near <= far && near <= distance && (hit.collider == null || near < hit.distance))
                    hit = new RaycastHit { collider = box, distance = near, point = origin + d * near };
            }
            return hit.collider != null;
        }

        static bool Overlap(BoxCollider a, BoxCollider b)
        {
            a.Bounds(out Vector3 aMin, out Vector3 aMax);
            b.Bounds(out Vector3 bMin, out Vector3 bMax);
            return aMin.x < bMax.x && bMin.x < aMax.x && aMin.y < bMax.y && bMin.y < aMax.y && aMin.z < bMax.z && bMin.z < aMax.z;
        }

        static bool Moving(BoxCollider c) => c.rigidbody && !c.rigidbody.isKinematic;

        internal static void Reset() => touching.Clear();

        // One physics step: Enter for pairs that start to overlap, Exit for pairs that part while
        // both are still live (a deactivated or destroyed box leaves silently, as in Unity).
        internal static void Step()
        {
            List<BoxCollider> boxes = Boxes();
            var now = new HashSet<(BoxCollider, BoxCollider)>();
            for (int i = 0; i < boxes.Count; i++)
                for (int j = i + 1; j < boxes.Count; j++)
                {
                    BoxCollider a = boxes[i], b = boxes[j];
                    if (a.gameObject != b.gameObject && (a.isTrigger || b.isTrigger ? a.rigidbody || b.rigidbody : Moving(a) || Moving(b)) && Overlap(a, b)) now.Add((a, b));
                }
            // Only Enter and Exit messages are sent; unlike Unity, no OnTriggerStay or
            // OnCollisionStay arrives on the steps while a pair keeps overlapping.
            foreach (var (a, b) in now.Where(p => !touching.Contains(p)).ToList()) Contact(a, b, "Enter");
            foreach (var (a, b) in touching.Where(p => !now.Contains(p)).ToList())
                if (boxes.Contains(a) && boxes.Contains(b)) Contact(a, b, "Exit");
            touching = now;
        }

        static void Contact(BoxCollider a, BoxCollider b, string phase)
        {
            if (a.isTrigger || b.isTrigger)
            {
                Host.Send(a.gameObject, "OnTrigger" + phase, b);
                Host.Send(b.gameObject, "OnTrigger" + phase, a);
            }
            else
            {
                Host.Send(a.gameObject, "OnCollision" + phase, new Collision(b));
                Host.Send(b.gameObject, "OnCollision" + phase, new Collision(a));
            }
        }
    }
}
