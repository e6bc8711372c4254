/*
 * Applies AlphaValue as the minimum alpha an Image pixel needs to receive raycasts, once on Awake
 * and again whenever the property is set to a different value.
 */
using UnityEngine;
using UnityEngine.UI;

namespace DALLELIA
{
    public class ImageAlphaHit : MonoBehaviour
    {
        [SerializeField]
        private float alphaValue = 0.5f;
        public float AlphaValue
        {
            get => this.alphaValue;
            set
            {
                if (this.alphaValue == value)
                {
                    return;
                }

                this.alphaValue = value;
                this.ResetImageAlphaHit();
            }
        }
        private void ResetImageAlphaHit()
        {
            var img = this.gameObject.GetComponent<Image>();

            // If the same GameObject has no Image, the value is only stored.
            if (img != null)
            {
                img.alphaHitTestMinimumThreshold = this.AlphaValue;
            }
        }
        private void Awake()
        {
            this.ResetImageAlphaHit();
        }


    }
}
