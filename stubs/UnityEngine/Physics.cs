// Stand-in for UnityEngine.Physics: overlap messages between boxes, and rays against them.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        internal static readonly Dictionary<(Collider, Collider), bool> contacts = new Dictionary<(Collider, Collider), bool>();

        private static List<Collider> Colliders()
        {
            List<Collider> all = new List<Collider>();
            foreach (Component c in Engine.LiveComponents())
            {
                if (c is Collider col && col.enabled && c.gameObject.activeInHierarchy)
                {
                    all.Add(col);
                }
            }
            return all;
        }

        private static bool Overlap(Collider a, Collider b)
        {
            Vector3 d = a.worldCenter - b.worldCenter;
            Vector3 ha = a.worldHalf;
            Vector3 hb = b.worldHalf;
            return Math.Abs(d.x) <= ha.x + hb.x && Math.Abs(d.y) <= ha.y + hb.y && Math.Abs(d.z) <= ha.z + hb.z;
        }

        /// <summary>
        /// Only Enter messages are sent: a pair that stays in contact gets nothing more and one
        /// that separates is dropped silently, unlike Unity, which also sends Stay and Exit
        /// messages.
        /// </summary>
        internal static void Contacts()
        {
            List<Collider> all = Colliders();
            Dictionary<(Collider, Collider), bool> now = new Dictionary<(Collider, Collider), bool>();
            List<(Collider, Collider, bool)> raised = new List<(Collider, Collider, bool)>();
            bool[] body = all.ConvertAll(c => c.GetComponentInParent<Rigidbody>() is not null).ToArray();
            for (int i = 0; i < all.Count; i++)
            {
                for (int j = i + 1; j < all.Count; j++)
                {
                    Collider a = all[i];
                    Collider b = all[j];
                    if (a.gameObject == b.gameObject || !(body[i] || body[j]) || !Overlap(a, b))
                    {
                        continue;
                    }
                    bool trigger = a.isTrigger || b.isTrigger;
                    now[(a, b)] = trigger;
                    if (!contacts.TryGetValue((a, b), out bool was) || was != trigger)
                    {
                        raised.Add((a, b, trigger));
                    }
                }
            }
            contacts.Clear();
            foreach (KeyValuePair<(Collider, Collider), bool> pair in now)
            {
                contacts[pair.Key] = pair.Value;
            }
            foreach ((Collider a, Collider b, bool trigger) in raised)
            {
                Touch(a, b, trigger);
                Touch(b, a, trigger);
            }
        }

        private static void Touch(Collider self, Collider other, bool trigger)
        {
            foreach (Component c in self.gameObject.components.ToArray())
            {
                if (c.enabledCalled)
                {
                    if (trigger)
                    {
                        Engine.Send(c, "OnTriggerEnter", other);
                    }
                    else
                    {
                        Engine.Send(c, "OnCollisionEnter", new Collision(other));
                    }
                }
            }
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            hitInfo = default;
            Vector3 dir = direction.normalized;
            float best = maxDistance;
            foreach (Collider c in Colliders())
            {
                // Triggers are always skipped, unlike Unity, where raycasts hit triggers by
                // default.
                if (c.isTrigger || (layerMask & (1 << c.gameObject.layer)) == 0)
                {
                    continue;
                }
                Vector3 min = c.worldCenter - c.worldHalf;
                Vector3 max = c.worldCenter + c.worldHalf;
                // Starting near at 0 means a collider that contains the origin is hit at distance
                // 0, unlike Unity, whose raycasts do not detect colliders the origin lies inside.
                float near = 0;
                float far = best;
                if (Slab(origin.x, dir.x, min.x, max.x, ref near, ref far) && Slab(origin.y, dir.y, min.y, max.y, ref near, ref far) && Slab(origin.z, dir.z, min.z, max.z, ref near, ref far))
                {
                    best = near;
                    hitInfo = new RaycastHit { distance = near, point = origin + dir * near, collider = c };
                }
            }
            return hitInfo.collider is not null;
        }

        private static bool Slab(float origin, float dir, float min, float max, ref float near, ref float far)
        {
            if (Math.Abs(dir) < 1e-8f)
            {
                return origin >= min && origin <= max;
            }
            float t1 = (min - origin) / dir;
            float t2 = (max - origin) / dir;
            near = Math.Max(near, Math.Min(t1, t2));
            far = Math.Min(far, Math.Max(t1, t2));
            return near <= far;
        }
    }
}
