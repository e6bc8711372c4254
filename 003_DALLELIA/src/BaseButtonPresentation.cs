/*
 * Press feedback for a BaseButton. The abstract base keeps the button and exposes empty down and
 * up hooks. DoTweenButtonPresentation forwards both hooks to the base. StaticButtonPresentation
 * applies a fixed offset, scale and rotation on press, and on release returns to the raw scale and
 * rotation that UIPresentation captured at construction.
 */
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnityEngine;
using XPEngine;

namespace DALLELIA
{
    public abstract class BaseButtonPresentation : UIPresentation, IButtonPresentation
    {
        public BaseButton BaseButton { get; private set; }

        protected BaseButtonPresentation(BaseButton baseButton) : base(baseButton)
        {
            this.BaseButton = baseButton;
        }

        public virtual void OnDownPresentation(PointerEventData eventData)
        {

        }

        public virtual void OnUpPresentation(PointerEventData eventData)
        {

        }
    }

    /// <summary>
    /// 带Dotween的动态默认表现
    /// </summary>
    public class DoTweenButtonPresentation : BaseButtonPresentation, IButtonPresentation
    {
        public Vector3 Scale { get; set; }
        public Quaternion Rotation { get; set; }
        public DoTweenButtonPresentation(BaseButton baseButton) : base(baseButton)
        {
        }

        public override void OnDownPresentation(PointerEventData eventData)
        {
            base.OnDownPresentation(eventData);
        }

        public override void OnUpPresentation(PointerEventData eventData)
        {
            base.OnUpPresentation(eventData);
        }
    }

    /// <summary>
    /// 静态的表现
    /// </summary>
    public class StaticButtonPresentation : BaseButtonPresentation
    {
        public Vector3 Scale { get; set; }
        public Quaternion Rotation { get; set; }

        /// <summary>
        /// Defaults to zero, so a press only rescales and rotates unless an offset is set.
        /// </summary>
        public Vector3 Offset { get; set; } = Vector3.zero;

        public StaticButtonPresentation(BaseButton baseButton) : base(baseButton)
        {
        }

        public override void OnDownPresentation(PointerEventData eventData)
        {
            base.OnDownPresentation(eventData);
            // Translate uses the host's local axes by default, and the move happens before the new
            // rotation is applied, so the offset follows the rotation the host had when pressed.
            HostTransfrom.Translate(this.Offset);
            HostTransfrom.localScale = Scale;
            HostTransfrom.localRotation = Rotation;
        }

        public override void OnUpPresentation(PointerEventData eventData)
        {
            base.OnUpPresentation(eventData);
            // These are the values captured when the presentation was built, not the values from
            // just before the press. Rotation is restored before moving back, so the reverse move
            // uses the same orientation as the forward one when the press started from the raw
            // rotation.
            HostTransfrom.localScale = RawScale;
            HostTransfrom.localRotation = RawRotation;
            HostTransfrom.Translate(-this.Offset);
        }
    }
}
