// Stand-in for UnityEngine.UI.GraphicRaycaster: hits the raycast-target graphics of its canvas whose rect holds the point.
using System.Collections.Generic;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    [RequireComponent(typeof(Canvas))]
    public class GraphicRaycaster : UIBehaviour
    {
        /// <summary>None for an overlay canvas, where screen pixels are world units.</summary>
        private Camera EventCamera(Canvas canvas) => canvas.renderMode == RenderMode.ScreenSpaceOverlay ? null : canvas.worldCamera;

        public void Raycast(PointerEventData eventData, List<RaycastResult> resultAppendList)
        {
            var canvas = GetComponent<Canvas>();
            if (canvas == null) return;
            var graphics = GetComponentsInChildren<Graphic>();
            for (int i = 0; i < graphics.Length; i++)
            {
                var g = graphics[i];
                // A graphic belongs to its nearest canvas; a nested canvas needs its own raycaster.
                if (!g.raycastTarget || !g.isActiveAndEnabled || g.GetComponentInParent<Canvas>() != canvas) continue;
                if (RectTransformUtility.ScreenPointToLocalPointInRectangle(g.rectTransform, eventData.position, EventCamera(canvas), out var local)
                    && g.rectTransform.rect.Contains(local))
                {
                    resultAppendList.Add(new RaycastResult { gameObject = g.gameObject, sortingOrder = canvas.sortingOrder, depth = i });
                }
            }
        }
    }
}
