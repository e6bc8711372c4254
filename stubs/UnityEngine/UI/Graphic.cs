// Stand-in for UnityEngine.UI.Graphic, MaskableGraphic and VertexHelper: a UI element that takes raycasts; nothing is drawn.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(RectTransform))]
    public abstract class Graphic : UIBehaviour
    {
        public bool raycastTarget = true;

        private static Material defaultGraphicMaterial;

        [SerializeField] private Material materialValue;

        /// <summary>The material set, or the default UI material while none is.</summary>
        public virtual Material material
        {
            get => materialValue != null ? materialValue : defaultMaterial;
            set => materialValue = value;
        }

        public virtual Material defaultMaterial => defaultGraphicMaterial ??= new Material("Default UI Material");

        public RectTransform rectTransform => (RectTransform)transform;

        protected bool useLegacyMeshGeneration { get; set; } = true;

        /// <summary>Fills the mesh to draw; the stand-in draws nothing, so nothing asks for it.</summary>
        protected virtual void OnPopulateMesh(VertexHelper vh) { }
    }

    public abstract class MaskableGraphic : Graphic { }

    /// <summary>The stand-in builds no meshes, so it holds no vertices.</summary>
    public class VertexHelper
    {
        public void Clear() { }
    }
}
