// Stand-in for Unity's renderers: they hold their material and sorting values; nothing is drawn.
namespace UnityEngine
{
    public class Renderer : Component
    {
        [SerializeField] private bool enabledState = true;

        [SerializeField] private Material sharedMaterialValue;

        /// <summary>The copy that material made for this renderer alone.</summary>
        private Material instance;

        public bool enabled { get => enabledState; set => enabledState = value; }

        public int sortingOrder { get; set; }

        public int sortingLayerID { get; set; }

        public string sortingLayerName { get; set; } = "Default";

        public Material sharedMaterial { get => sharedMaterialValue; set => sharedMaterialValue = value; }

        /// <summary>This renderer's own copy of its material, made on first use; setting it sets the material.</summary>
        public Material material
        {
            get
            {
                if (sharedMaterialValue == null) return null;
                if (instance == null || sharedMaterialValue != instance)
                {
                    instance = new Material(sharedMaterialValue);
                    instance.name = sharedMaterialValue.name + " (Instance)";
                    sharedMaterialValue = instance;
                }
                return instance;
            }
            set => sharedMaterialValue = value;
        }
    }

    public class MeshRenderer : Renderer { }

    public class SkinnedMeshRenderer : Renderer { }
}
