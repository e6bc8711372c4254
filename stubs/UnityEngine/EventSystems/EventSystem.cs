// Stand-in for UnityEngine.EventSystems.EventSystem: the current one, and raycasts through every active GraphicRaycaster.
using System.Collections.Generic;
using UnityEngine.UI;

namespace UnityEngine.EventSystems
{
    public class EventSystem : UIBehaviour
    {
        public static EventSystem current { get; set; }

        protected virtual void OnEnable() => current = this;

        protected virtual void OnDisable()
        {
            if (current == this) current = null;
        }

        /// <summary>Every raycast-target graphic under the pointer, topmost first.</summary>
        public void RaycastAll(PointerEventData eventData, List<RaycastResult> raycastResults)
        {
            raycastResults.Clear();
            foreach (var b in Engine.behaviours.ToArray())
            {
                if (b is GraphicRaycaster raycaster && raycaster.isActiveAndEnabled) raycaster.Raycast(eventData, raycastResults);
            }
            raycastResults.Sort((a, b) => a.sortingOrder != b.sortingOrder ? b.sortingOrder - a.sortingOrder : b.depth - a.depth);
        }
    }
}
