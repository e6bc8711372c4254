// Stand-in for UnityEngine.UI.ScrollRect: places its content in the viewport by normalized position and reports moves.
using UnityEngine.Events;
using UnityEngine.EventSystems;

namespace UnityEngine.UI
{
    public class ScrollRect : UIBehaviour
    {
        public class ScrollRectEvent : UnityEvent<Vector2> { }

        public RectTransform content;
        public RectTransform viewport;

        private Vector3 lastPosition;
        private Vector2 lastSize;

        public ScrollRectEvent onValueChanged { get; } = new ScrollRectEvent();

        private RectTransform ViewRect => viewport != null ? viewport : (RectTransform)transform;

        /// <summary>0 at the content's left edge, 1 at its right.</summary>
        public float horizontalNormalizedPosition { get => Get(0); set => Set(0, value); }

        /// <summary>0 at the content's bottom edge, 1 at its top.</summary>
        public float verticalNormalizedPosition { get => Get(1); set => Set(1, value); }

        /// <summary>The content's low edge and size on one axis, in the view's space, and the view's.</summary>
        private void Extents(int axis, out float contentMin, out float contentSize, out float viewMin, out float viewSize)
        {
            var view = ViewRect;
            Vector2 low = view.InverseTransformPoint(content.TransformPoint(content.rect.min));
            Vector2 high = view.InverseTransformPoint(content.TransformPoint(content.rect.max));
            contentMin = axis == 0 ? low.x : low.y;
            contentSize = (axis == 0 ? high.x : high.y) - contentMin;
            viewMin = axis == 0 ? view.rect.xMin : view.rect.yMin;
            viewSize = axis == 0 ? view.rect.width : view.rect.height;
        }

        private float Get(int axis)
        {
            Extents(axis, out float contentMin, out float contentSize, out float viewMin, out float viewSize);
            return contentSize > viewSize ? (viewMin - contentMin) / (contentSize - viewSize) : 0;
        }

        private void Set(int axis, float value)
        {
            Extents(axis, out float contentMin, out float contentSize, out float viewMin, out float viewSize);
            float shift = viewMin - value * (contentSize - viewSize) - contentMin;
            var view = ViewRect;
            var at = view.InverseTransformPoint(content.position);
            if (axis == 0) at.x += shift; else at.y += shift;
            content.position = view.TransformPoint(at);
        }

        /// <summary>After the frame's updates, as Unity does, reports a moved or resized content.</summary>
        private void LateUpdate()
        {
            if (content == null || (content.localPosition == lastPosition && content.rect.size == lastSize)) return;
            lastPosition = content.localPosition;
            lastSize = content.rect.size;
            onValueChanged.Invoke(new Vector2(horizontalNormalizedPosition, verticalNormalizedPosition));
        }
    }
}
