using UnityEngine;
using Pathfinding;

namespace RaltaRia
{
    /// <summary>A星寻路</summary>
    public partial class MapAStar
    {
        /// <summary>地图寻路</summary>
        public void ScanMapGraphs()
        {
        }

        /// <summary>查找最近的Node</summary>
        public GraphNode GetNearestNode(Vector3 _pos)
        {
            return null;
        }

        /// <summary>查找最近可行走的Node</summary>
        public GraphNode GetNearestWalkableNode(Vector3 _pos, bool _constrainWalkability = true)
        {
            return null;
        }

        /// <summary>判断是否可达</summary>
        public bool CanReachability(Vector3 _start, Vector3 _end, int _tagPenalty = -1)
        {
            return false;
        }

        /// <summary>判断是否可达</summary>
        public bool CanReachabilityRange(Vector3 _start, TileRect TileRt)
        {
            return false;
        }

        /// <summary>判断FromPos到ToPos的直线路径上是否存在不可行走的节点</summary>
        public bool IsPathPossible(Vector3 _start, Vector3 _end)
        {
            return true;
        }
    }
}
