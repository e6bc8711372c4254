// Stand-in for the A* Pathfinding Project's Path: an A* search over AstarPath's grid from a start point to an end point.
using System.Collections.Generic;
using UnityEngine;

namespace Pathfinding
{
    public class Path
    {
        public bool error;
        public string errorLog = "";
        /// <summary>The points to walk, from the start point to the end point.</summary>
        public List<Vector3> vectorPath = new List<Vector3>();

        private readonly Vector3 startPoint;
        private readonly Vector3 endPoint;
        private readonly List<object> claims = new List<object>();

        internal Path(Vector3 start, Vector3 end)
        {
            startPoint = start;
            endPoint = end;
        }

        public void Claim(object o)
        {
            claims.Add(o);
        }

        /// <summary>When the last claim goes, the path returns to the pool, which empties its list.</summary>
        public void Release(object o)
        {
            claims.Remove(o);
            if (claims.Count == 0) vectorPath.Clear();
        }

        /// <summary>Walks from the walkable node nearest the start to the node nearest the end in the start's area.</summary>
        internal void Calculate(AstarPath graph)
        {
            var start = graph.GetNearest(startPoint, NNConstraint.Default).node;
            var endConstraint = PathNNConstraint.Default;
            endConstraint.SetStart(start);
            var end = start == null ? null : graph.GetNearest(endPoint, endConstraint).node;
            if (end == null)
            {
                error = true;
                errorLog = start == null ? "Couldn't find a node close to the start point" : "Couldn't find a node close to the end point";
                return;
            }

            var cost = new Dictionary<GraphNode, float> { [start] = 0 };
            var from = new Dictionary<GraphNode, GraphNode>();
            var open = new PriorityQueue<GraphNode, float>();
            open.Enqueue(start, 0);
            while (open.TryDequeue(out var node, out _) && node != end)
            {
                foreach (var next in graph.Neighbours(node))
                {
                    float g = cost[node] + Vector3.Distance(node.position, next.position);
                    if (cost.TryGetValue(next, out float known) && known <= g) continue;
                    cost[next] = g;
                    from[next] = node;
                    open.Enqueue(next, g + Vector3.Distance(next.position, end.position));
                }
            }
            for (var node = end; node != start; node = from[node]) vectorPath.Insert(0, node.position);
            vectorPath.Insert(0, graph.ClosestOnNode(start, startPoint));
            var last = graph.ClosestOnNode(end, endPoint);
            if (start == end) vectorPath.Add(last);
            else vectorPath[vectorPath.Count - 1] = last;
        }
    }
}
