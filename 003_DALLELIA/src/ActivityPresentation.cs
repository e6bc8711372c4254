/*
 * Gives a UI element an active and a deactive look: ActivityPresentation supplies empty hooks for
 * the two states, and MaterialActivityPresentation fills them by swapping the material on the
 * host's Image.
 */
using UnityEngine.UI;
using UnityEngine;

namespace DALLELIA
{
    public class ActivityPresentation : UIPresentation, IActivityPresentation
    {
        public ActivityPresentation(Component com) : base(com)
        {
        }

        public virtual void OnActivePresentation()
        {
        }

        public virtual void OnDeactivePresentation()
        {
        }
    }

    /// <summary>
    /// 材质表现
    /// </summary>
    public class MaterialActivityPresentation : ActivityPresentation
    {
        public Material ActiveMaterial { get; private set; }
        public Material DeactiveMaterial { get; private set; }

        public Image Image { get; private set; }

        public MaterialActivityPresentation(Component com, Material activeMat, Material deactiveMat) : base(com)
        {
            ActiveMaterial = activeMat;
            DeactiveMaterial = deactiveMat;
            // The Image is looked up once, here; if the host has none, both hooks do nothing.
            Image = com.GetComponent<Image>();
        }

        public override void OnActivePresentation()
        {
            // Unity's bool check on the Image also skips an Image destroyed after construction.
            if (Image)
            {
                Image.material = ActiveMaterial;
            }
        }

        public override void OnDeactivePresentation()
        {
            if (Image)
            {
                Image.material = DeactiveMaterial;
            }
        }
    }
}
