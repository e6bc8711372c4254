/*
 * Drag feedback for a BaseDragger: the abstract base keeps the dragger and exposes empty begin,
 * drag, drop and end hooks. SimpleMoveDraggerPresentation moves the host by each drag event's
 * pointer delta.
 */
using UnityEngine.EventSystems;

namespace DALLELIA
{
    public abstract class DraggerPresentation : UIPresentation, IDraggerPresentation
    {
        public BaseDragger Dragger { get; private set; }

        public DraggerPresentation(BaseDragger dragger) : base(dragger)
        {
            Dragger = dragger;
        }

        public virtual void OnBeginDragPresentation(PointerEventData eventData)
        {
        }

        public virtual void OnDragPresentation(PointerEventData eventData)
        {
        }

        public virtual void OnDropPresentation(PointerEventData eventData)
        {
        }

        public virtual void OnEndDragPresentation(PointerEventData eventData)
        {
        }
    }

    public class SimpleMoveDraggerPresentation : DraggerPresentation
    {
        public SimpleMoveDraggerPresentation(BaseDragger dragger) : base(dragger)
        {
        }

        public override void OnDragPresentation(PointerEventData eventData)
        {
            base.OnDragPresentation(eventData);
            // delta is the pointer movement since the previous event. Translate applies it along
            // the host's own axes, because it uses Space.Self by default.
            this.HostTransfrom.Translate(eventData.delta);
        }
    }
}
