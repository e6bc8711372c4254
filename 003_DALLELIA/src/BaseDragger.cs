/*
 * Forwards the four drag phases, while Active, first to IDraggerPresentation handlers through
 * UIGroup.CallAll and then to one optional callback per phase. Each Set method replaces that
 * phase's callback. ExecuteUpLevelDragHandler re-sends a drag event starting at the parent, so
 * ancestors can handle drags that this object received.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace DALLELIA
{
    public class BaseDragger : BaseUI,
                                IDragHandler, IDropHandler,
                                IBeginDragHandler, IEndDragHandler
    {

        UnityAction<PointerEventData> onBeginDrag;
        UnityAction<PointerEventData> onDrag;
        UnityAction<PointerEventData> onDrop;
        UnityAction<PointerEventData> onEndDrag;

        public void OnBeginDrag(PointerEventData eventData)
        {
            if (!Active)
            {
                return;
            }

            //------------------------------------------
            UIGroup.CallAll<IDraggerPresentation>(p => p.OnBeginDragPresentation(eventData));

            // In every phase here the presentation runs before the callback, which is the reverse
            // of BaseInOut.
            onBeginDrag?.Invoke(eventData);
        }

        public void OnDrag(PointerEventData eventData)
        {
            if (!Active)
            {
                return;
            }

            //------------------------------------------
            UIGroup.CallAll<IDraggerPresentation>(p => p.OnDragPresentation(eventData));

            onDrag?.Invoke(eventData);
        }

        public void OnDrop(PointerEventData eventData)
        {
            if (!Active)
            {
                return;
            }

            //------------------------------------------
            UIGroup.CallAll<IDraggerPresentation>(p => p.OnDropPresentation(eventData));


            onDrop?.Invoke(eventData);
        }

        public void OnEndDrag(PointerEventData eventData)
        {
            if (!Active)
            {
                return;
            }

            //------------------------------------------
            UIGroup.CallAll<IDraggerPresentation>(p => p.OnEndDragPresentation(eventData));

            onEndDrag?.Invoke(eventData);
        }

        public virtual void SetBeginDrag(UnityAction<PointerEventData> callback)
        {
            // Replaces any earlier callback; passing null turns the phase's callback off.
            onBeginDrag = callback;
        }

        public virtual void SetDrag(UnityAction<PointerEventData> callback)
        {
            onDrag = callback;
        }

        public virtual void SetDrop(UnityAction<PointerEventData> callback)
        {
            onDrop = callback;
        }

        public virtual void SetEndDrag(UnityAction<PointerEventData> callback)
        {
            onEndDrag = callback;
        }

        /// <summary>
        /// 向上传递拖拽处理函数
        /// </summary>
        /// <param name="eventData"></param>
        /// <param name="triggerType"></param>
        public void ExecuteUpLevelDragHandler(BaseEventData eventData, EventTriggerType triggerType)
        {
            // Only Drag, BeginDrag and EndDrag are handled; any other trigger type, including
            // Drop, does nothing.
            switch (triggerType)
            {
                case EventTriggerType.Drag:
                    // Dispatch starts at the parent, so this object's own handler is not called
                    // again. ExecuteHierarchy stops at the first ancestor that handles the event.
                    // A parent transform is required.
                    ExecuteEvents.ExecuteHierarchy(transform.parent.gameObject, eventData, ExecuteEvents.dragHandler);
                    break;
                case EventTriggerType.BeginDrag:
                    ExecuteEvents.ExecuteHierarchy(transform.parent.gameObject, eventData, ExecuteEvents.beginDragHandler);
                    break;
                case EventTriggerType.EndDrag:
                    ExecuteEvents.ExecuteHierarchy(transform.parent.gameObject, eventData, ExecuteEvents.endDragHandler);
                    break;
            }
        }
    }
}
