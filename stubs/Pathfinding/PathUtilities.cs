// Stand-in for the A* Pathfinding Project's PathUtilities: reachability from the graph's connected areas.
namespace Pathfinding
{
    public static class PathUtilities
    {
        public static bool IsPathPossible(GraphNode node1, GraphNode node2) =>
            node1.Walkable && node2.Walkable && node1.Area == node2.Area;
    }
}
