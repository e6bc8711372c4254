// Stand-in for UnityEngine.UI.CanvasScaler: holds the reference resolution; no canvas is scaled.
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class CanvasScaler : UIBehaviour
    {
        public Vector2 referenceResolution = new Vector2(800, 600);
    }
}
