// Stand-in for Unity's colliders: each is the world axis-aligned box of its bounds, which Physics queries.
namespace UnityEngine
{
    public class Collider : Component
    {
        [SerializeField] private bool enabledState = true;

        public bool enabled { get => enabledState; set => enabledState = value; }

        /// <summary>The box in local space: centre and size.</summary>
        internal virtual Bounds localBounds => new Bounds(Vector3.zero, Vector3.one);

        /// <summary>The world axis-aligned box that holds the local box's eight corners.</summary>
        public Bounds bounds
        {
            get
            {
                var local = localBounds;
                Vector3 min = Vector3.one * float.MaxValue, max = Vector3.one * float.MinValue;
                for (int i = 0; i < 8; i++)
                {
                    var corner = local.min + Vector3.Scale(local.size, new Vector3(i & 1, (i >> 1) & 1, (i >> 2) & 1));
                    var p = transform.TransformPoint(corner);
                    min = new Vector3(Mathf.Min(min.x, p.x), Mathf.Min(min.y, p.y), Mathf.Min(min.z, p.z));
                    max = new Vector3(Mathf.Max(max.x, p.x), Mathf.Max(max.y, p.y), Mathf.Max(max.z, p.z));
                }
                return new Bounds((min + max) * 0.5f, max - min);
            }
        }
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Bounds localBounds => new Bounds(center, size);
    }

    /// <summary>No meshes exist in the stand-in: the box is set through its centre and size.</summary>
    public class MeshCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;

        internal override Bounds localBounds => new Bounds(center, size);
    }

    /// <summary>A capsule along the y axis, taken as its bounding box.</summary>
    public class CapsuleCollider : Collider
    {
        public Vector3 center;
        public float radius = 0.5f;
        public float height = 2f;

        internal override Bounds localBounds =>
            new Bounds(center, new Vector3(radius * 2, Mathf.Max(height, radius * 2), radius * 2));
    }
}
