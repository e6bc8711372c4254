// Stand-in for the A* Pathfinding Project's Seeker: starts a path and hands it to pathCallback on the next frame.
using UnityEngine;

namespace Pathfinding
{
    public delegate void OnPathDelegate(Path p);

    public class Seeker : MonoBehaviour
    {
        public OnPathDelegate pathCallback;

        private Path pending;

        /// <summary>A path still pending is dropped for the new one, without a callback.</summary>
        public Path StartPath(Vector3 start, Vector3 end)
        {
            pending = new Path(start, end);
            return pending;
        }

        private void Update()
        {
            if (pending == null || AstarPath.active == null) return;
            var path = pending;
            pending = null;
            path.Calculate(AstarPath.active);
            var funnel = GetComponent<FunnelModifier>();
            if (!path.error && funnel != null) funnel.Apply(path, AstarPath.active);
            pathCallback?.Invoke(path);
        }
    }
}
