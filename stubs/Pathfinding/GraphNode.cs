// Stand-in for the A* Pathfinding Project's GraphNode: one node of AstarPath's grid graph.
using UnityEngine;

namespace Pathfinding
{
    public class GraphNode
    {
        internal readonly int x;
        internal readonly int z;

        /// <summary>The node's centre in world space.</summary>
        public readonly Vector3 position;

        public bool Walkable { get; set; }

        /// <summary>Connected region: walkable nodes of one area reach each other; unwalkable nodes are in area 0.</summary>
        public uint Area { get; internal set; }

        public uint Tag { get; set; }

        internal GraphNode(int x, int z, Vector3 position)
        {
            this.x = x;
            this.z = z;
            this.position = position;
        }
    }
}
