// Stand-in for UnityEngine.UI.Image: holds its fill and alpha hit threshold.
namespace UnityEngine.UI
{
    public class Image : MaskableGraphic
    {
        public float fillAmount = 1f;

        public float alphaHitTestMinimumThreshold;
    }
}
