// Stand-in for UnityEngine.Physics: queries against the colliders' world boxes, filtered by layer mask, nearest first.
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Physics
    {
        public static bool Raycast(Ray ray, out RaycastHit hitInfo, float maxDistance, int layerMask)
        {
            var hits = RaycastAll(ray, maxDistance, layerMask);
            hitInfo = hits.Length > 0 ? hits[0] : default;
            return hits.Length > 0;
        }

        public static bool Raycast(Vector3 origin, Vector3 direction, out RaycastHit hitInfo, float maxDistance, int layerMask) =>
            Raycast(new Ray(origin, direction), out hitInfo, maxDistance, layerMask);

        /// <summary>Every collider the ray meets within maxDistance, nearest first.</summary>
        public static RaycastHit[] RaycastAll(Ray ray, float maxDistance, int layerMask)
        {
            var hits = new List<RaycastHit>();
            foreach (var c in Colliders(layerMask))
            {
                // The ray meets the collider's axis-aligned world box, not its true shape as in
                // Unity, so spheres and rotated boxes are hit where Unity would miss.
                if (Enter(c.bounds, ray, out float d) && d <= maxDistance)
                {
                    hits.Add(new RaycastHit { collider = c, distance = d, point = ray.GetPoint(d) });
                }
            }
            // Unity's RaycastAll gives hits in no set order; the stub sorts them.
            hits.Sort((a, b) => a.distance.CompareTo(b.distance));
            return hits.ToArray();
        }

        /// <summary>Fills results with the colliders whose box the sphere touches, nearest first; returns how many.</summary>
        public static int OverlapSphereNonAlloc(Vector3 position, float radius, Collider[] results, int layerMask)
        {
            var found = new List<(Collider c, float d)>();
            foreach (var c in Colliders(layerMask))
            {
                var b = c.bounds;
                // Distance is to the world box, not the collider's shape, and results come nearest
                // first, which Unity does not promise.
                var nearest = new Vector3(Mathf.Clamp(position.x, b.min.x, b.max.x), Mathf.Clamp(position.y, b.min.y, b.max.y), Mathf.Clamp(position.z, b.min.z, b.max.z));
                float d = Vector3.Distance(nearest, position);
                if (d <= radius) found.Add((c, d));
            }
            found.Sort((a, b) => a.d.CompareTo(b.d));
            int count = Math.Min(found.Count, results.Length);
            for (int i = 0; i < count; i++) results[i] = found[i].c;
            return count;
        }

        private static IEnumerable<Collider> Colliders(int layerMask)
        {
            foreach (var go in Engine.gameObjects.ToArray())
            {
                if (!go.activeInHierarchy || (layerMask & (1 << go.layer)) == 0) continue;
                foreach (var c in go.GetComponents<Collider>())
                {
                    if (c.enabled) yield return c;
                }
            }
        }

        /// <summary>Slab test: the distance at which the ray enters the box; a ray that starts inside hits nothing.</summary>
        private static bool Enter(Bounds b, Ray ray, out float distance)
        {
            float near = float.MinValue, far = float.MaxValue;
            Vector3 o = ray.origin, dir = ray.direction, min = b.min, max = b.max;
            var axes = new[] { (o.x, dir.x, min.x, max.x), (o.y, dir.y, min.y, max.y), (o.z, dir.z, min.z, max.z) };
            foreach (var (oa, da, lo, hi) in axes)
            {
                if (Math.Abs(da) < 1e-9f)
                {
                    if (oa < lo || oa > hi) near = float.MaxValue;
                    continue;
                }
                float t1 = (lo - oa) / da, t2 = (hi - oa) / da;
                near = Math.Max(near, Math.Min(t1, t2));
                far = Math.Min(far, Math.Max(t1, t2));
            }
            distance = near;
            return near >= 0 && near <= far;
        }
    }
}
