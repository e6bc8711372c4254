/*
 * Passes pointer enter and exit events, while Active, first to one replaceable callback and then
 * to IInOutPresentation handlers through UIGroup.CallAll.
 */
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace DALLELIA
{
    public class BaseInOut : BaseUI,
                              IPointerEnterHandler, IPointerExitHandler
    {
        UnityAction<PointerEventData> onEnter;
        UnityAction<PointerEventData> onExit;

        public void OnPointerEnter(PointerEventData eventData)
        {
            if (!Active)
            {
                return;
            }

            //------------------------------------------
            onEnter?.Invoke(eventData);

            //------------------------------------------
            UIGroup.CallAll<IInOutPresentation>(p => p.OnEnterPresentation(eventData));
        }

        public void OnPointerExit(PointerEventData eventData)
        {
            if (!Active)
            {
                return;
            }

            //------------------------------------------
            onExit?.Invoke(eventData);

            //------------------------------------------
            UIGroup.CallAll<IInOutPresentation>(p => p.OnExitPresentation(eventData));
        }

        public virtual void SetEnter(UnityAction<PointerEventData> callback)
        {
            // Replaces the previous enter callback; null clears it.
            onEnter = callback;
        }

        public virtual void SetExit(UnityAction<PointerEventData> callback)
        {
            onExit = callback;
        }
    }
}
