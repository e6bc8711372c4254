using UnityEngine.UI;

namespace DALLELIA
{
    /// <summary>
    ///   <para>A UI Image that does not draw any graphic, but receive raycasts so can be used to block input.</para>
    /// </summary>
    public class EmptyRaycast : MaskableGraphic
    {
        protected EmptyRaycast()
        {
            this.useLegacyMeshGeneration = false;
        }

        /// <summary>
        /// The cleared mesh draws nothing, but as a Graphic it still takes raycasts, so it blocks
        /// input over its rect.
        /// </summary>
        protected override void OnPopulateMesh(VertexHelper toFill)
        {
            toFill.Clear();
        }
    }
}
