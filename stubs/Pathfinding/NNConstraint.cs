// Stand-in for the A* Pathfinding Project's nearest-node constraints (NNConstraint, PathNNConstraint) and NNInfo.
namespace Pathfinding
{
    public class NNConstraint
    {
        public bool constrainArea;
        public int area = -1;
        public bool constrainWalkability = true;
        public bool walkable = true;
        public bool constrainTags = true;
        public int tags = -1;
        /// <summary>Only nodes within AstarPath.maxNearestNodeDistance count.</summary>
        public bool constrainDistance = true;

        /// <summary>A new constraint that lets every node through, at any distance.</summary>
        public static NNConstraint None => new NNConstraint { constrainWalkability = false, constrainTags = false, constrainDistance = false };

        public static NNConstraint Default => new NNConstraint();

        public virtual bool Suitable(GraphNode node)
        {
            if (constrainWalkability && node.Walkable != walkable) return false;
            if (constrainArea && area >= 0 && node.Area != area) return false;
            return !constrainTags || ((tags >> (int)node.Tag) & 1) != 0;
        }
    }

    /// <summary>The constraint of a path's end: once SetStart is called, only nodes in the start's area count.</summary>
    public class PathNNConstraint : NNConstraint
    {
        public static new PathNNConstraint Default => new PathNNConstraint { constrainArea = true };

        public virtual void SetStart(GraphNode node)
        {
            if (node != null) area = (int)node.Area;
            else constrainArea = false;
        }
    }

    public struct NNInfo
    {
        public GraphNode node;

        public NNInfo(GraphNode node)
        {
            this.node = node;
        }
    }
}
