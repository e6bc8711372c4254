/*
 * Base for pointer enter and exit feedback of a BaseInOut: it keeps the in-out component and
 * offers empty hooks that subclasses override.
 */
using UnityEngine.EventSystems;

namespace DALLELIA
{
    public abstract class InOutPresentation : UIPresentation, IInOutPresentation
    {
        public BaseInOut InOut { get; set; }

        public InOutPresentation(BaseInOut inOut) : base(inOut)
        {
            InOut = inOut;
        }

        public virtual void OnEnterPresentation(PointerEventData eventData)
        {
        }

        public virtual void OnExitPresentation(PointerEventData eventData)
        {
        }
    }
}
