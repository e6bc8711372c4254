/*
 * Runs map queries against the active A* Pathfinding graph, AstarPath.active, which every method
 * needs to be non-null. The queries find nearest nodes, rescan the graph, and decide whether one
 * point can reach another. Reachability is judged by matching the connected area of the nearest
 * start and end nodes, or through PathUtilities.IsPathPossible. CanReachability and IsPathPossible
 * share the pathNNConstraint field. Each resets its tags and area at the top of the call and ties
 * it to the start node before the end lookup.
 */
using UnityEngine;
using Pathfinding;
using XPEngine;

namespace RaltaRia
{
    public class MapAStar : Singleton<MapAStar>
    {
        /// <summary>
        /// 路径分块矩阵 4*4 分路
        /// </summary>
        public struct TileRect
        {
            /// <summary>
            /// Bounds are inclusive tile coordinates, since CanReachabilityRange walks minX..maxX
            /// and minY..maxY. A min above its max gives an empty loop and a false result.
            /// </summary>
            public int minX;
            public int minY;
            public int maxX;
            public int maxY;
        }

        /// <summary>
        /// Astar路径临近点寻找过滤
        /// </summary>
        private PathNNConstraint pathNNConstraint = PathNNConstraint.Default;

        /// <summary>
        /// 扫描地图寻找路径
        /// </summary>
        public void ScanMapGraphs()
        {
            // 清除并扫描地图中的NavMesh
            AstarPath.active.Scan();
        }

        /// <summary>
        /// 获取最临近的节点
        /// </summary>
        /// <param name="pos">节点位置</param>
        /// <returns></returns>
        public GraphNode GetNearestNode(Vector3 pos)
        {
            // Uses the default nearest-node search with no walkability filter, so the node can be
            // unwalkable, or null when nothing is found.
            var info = AstarPath.active.GetNearest(pos);
            return info.node;
        }

        /// <summary>
        /// 获取最临近的可行走节点
        /// </summary>
        /// <param name="pos">节点位置</param>
        /// <param name="pConstrainDistance">限制距离</param>
        /// <returns></returns>
        public GraphNode GetNearestWalkableNode(Vector3 pos, bool pConstrainDistance = true)
        {
            NNConstraint constraint = NNConstraint.None;
            constraint.walkable = true;
            constraint.constrainWalkability = true;
            // With pConstrainDistance true, the search is limited to
            // AstarPath.active.maxNearestNodeDistance; false lets it return a walkable node at any
            // distance.
            constraint.constrainDistance = pConstrainDistance;

            NNInfo info = AstarPath.active.GetNearest(pos, constraint);
            return info.node;
        }

        /// <summary>
        /// 是否可到达
        /// </summary>
        /// <param name="startPos">开始点</param>
        /// <param name="endPos">结束点</param>
        /// <returns></returns>
        public bool CanReachability(Vector3 startPos, Vector3 endPos, int enabledTags = -1)
        {
            pathNNConstraint.tags = enabledTags;
            // Setting area back to -1 removes any area restriction left on the shared constraint
            // by an earlier SetStart, so the start search is not narrowed to an old area.
            pathNNConstraint.area = -1;
            var startNNInfo = AstarPath.active.GetNearest(startPos, pathNNConstraint);
            var startNode = startNNInfo.node;
            if (startNode == null)
            {
                Debuger.LogWarning("无法找到就近的 '开始' 节点");
                return false;
            }

            // CanTraverse needs the node to be walkable and the bit at the node's Tag to be set in
            // enabledTags. With enabledTags 5 (binary 101), Tag 2 passes and Tag 1 fails; -1 lets
            // every tag through.
            if (!CanTraverse(startNode, enabledTags))
            {
                Debuger.LogWarning("就近 '开始' 节点无法穿越");
                return false;
            }

            // The end node is searched with the constraint now tied to the start node.
            pathNNConstraint.SetStart(startNNInfo.node);
            var endNode = AstarPath.active.GetNearest(endPos, pathNNConstraint).node;
            if (endNode == null)
            {
                Debuger.LogWarning("无法找到就近的 '结束' 节点");
                return false;
            }

            if (!CanTraverse(endNode, enabledTags))
            {
                Debuger.LogWarning("就近 '结束' 节点无法穿越");
                return false;
            }

            // Nodes in different connected areas have no path between them, so unequal Area values
            // mean unreachable even when both nodes are usable.
            if (startNode.Area != endNode.Area)
            {
                Debuger.LogWarning("没有路径可达到");
                return false;
            }

            return true;
        }

        /// <summary>
        /// 矩形块是否可到达
        /// </summary>
        /// <param name="posStart">开始点</param>
        /// <param name="tileRect">矩形块</param>
        /// <returns></returns>
        public bool CanReachabilityRange(Vector3 posStart, TileRect tileRect)
        {
            MapGround mapGround = MapCtrl.Instance.MapGround;
            GraphNode startNode = GetNearestWalkableNode(posStart);
            if (startNode == null)
                return false;

            Vector3 posEnd = default;
            // Only border tiles are tested: for minX=0, maxX=2, minY=0, maxY=2 the loop visits
            // nine tiles and checks eight, skipping (1,1). The first border tile whose walkable
            // node is reachable from startNode returns true.
            for (int posX = tileRect.minX; posX <= tileRect.maxX; posX++)
            {
                for (int posY = tileRect.minY; posY <= tileRect.maxY; posY++)
                {
                    if (posX == tileRect.minX ||
                        posX == tileRect.maxX ||
                        posY == tileRect.minY ||
                        posY == tileRect.maxY)
                    {
                        // posEnd is filled through ref and reused for every border tile.
                        mapGround.TilePos2WorldPos(posX, posY, ref posEnd);

                        GraphNode node = GetNearestNode(posEnd);
                        if (node == null)
                        {
                            Debuger.LogWarning($"超出范围点 {posEnd.x}, {posEnd.z}");
                            // A tile with no nearby node is logged and skipped rather than failing
                            // the whole check.
                            continue;
                        }

                        if (!node.Walkable)
                            continue;

                        //判断路径可达
                        if (PathUtilities.IsPathPossible(startNode, node))
                            return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// 是否可到达终点
        /// </summary>
        /// <param name="posStart"></param>
        /// <param name="posEnd"></param>
        /// <returns></returns>
        public bool IsPathPossible(Vector3 posStart, Vector3 posEnd)
        {
            float precMaxNearestNodeDistance = AstarPath.active.maxNearestNodeDistance;
            // The nearest-node distance is narrowed to 3 for both lookups and put back before
            // every return, so the global setting is unchanged after the call.
            AstarPath.active.maxNearestNodeDistance = 3;

            pathNNConstraint.tags = -1;
            pathNNConstraint.area = -1;
            var startNNInfo = AstarPath.active.GetNearest(posStart, pathNNConstraint);
            var startNode = startNNInfo.node;
            if (startNode == null)
            {
                AstarPath.active.maxNearestNodeDistance = precMaxNearestNodeDistance;
                return false;
            }

            pathNNConstraint.SetStart(startNNInfo.node);
            var endNode = AstarPath.active.GetNearest(posEnd, pathNNConstraint).node;
            AstarPath.active.maxNearestNodeDistance = precMaxNearestNodeDistance;
            // Unlike CanReachability, no tag test is made here; only the end node's walkability is
            // checked before the path test.
            if (endNode == null || !endNode.Walkable)
            {
                return false;
            }

            return PathUtilities.IsPathPossible(startNode, endNode);
        }

        /// <summary>
        /// 是否可穿越
        /// </summary>
        /// <param name="node"></param>
        /// <param name="enabledTags"></param>
        /// <returns></returns>
        private bool CanTraverse(GraphNode node, int enabledTags)
        {
            // 使用位掩码操作，检查标签是否匹配
            return node.Walkable && ((enabledTags >> (int)node.Tag) & 1) != 0;
        }
    }
}
