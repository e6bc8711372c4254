// Stand-in for the A* Pathfinding Project's FunnelModifier: straightens a Seeker's path where the grid is free between points.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public class FunnelModifier : MonoBehaviour
    {
        /// <summary>From each kept point, goes on to the farthest later point that a straight, walkable line reaches.</summary>
        internal void Apply(Path path, AstarPath graph)
        {
            var points = path.vectorPath;
            var kept = new List<Vector3> { points[0] };
            for (int i = 0; i < points.Count - 1;)
            {
                int j = points.Count - 1;
                while (j > i + 1 && !IsClear(graph, points[i], points[j])) j--;
                kept.Add(points[j]);
                i = j;
            }
            points.Clear();
            points.AddRange(kept);
        }

        private static bool IsClear(AstarPath graph, Vector3 from, Vector3 to)
        {
            int steps = Mathf.CeilToInt(Vector3.Distance(from, to) / (graph.nodeSize * 0.25f));
            for (int i = 0; i <= steps; i++)
            {
                var node = graph.NodeAt(Vector3.Lerp(from, to, (float)i / Mathf.Max(steps, 1)));
                if (node == null || !node.Walkable) return false;
            }
            return true;
        }
    }
}
