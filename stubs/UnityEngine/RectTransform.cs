// Stand-in for UnityEngine.RectTransform: the rect from size, pivot and anchors, and the anchored position.
namespace UnityEngine
{
    public sealed class RectTransform : Transform
    {
        [SerializeField] private Vector2 anchorMinValue = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 anchorMaxValue = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 pivotValue = new Vector2(0.5f, 0.5f);
        [SerializeField] private Vector2 sizeDeltaValue = new Vector2(100f, 100f);

        private RectTransform() { }

        public Vector2 anchorMin { get => anchorMinValue; set => anchorMinValue = value; }

        public Vector2 anchorMax { get => anchorMaxValue; set => anchorMaxValue = value; }

        public Vector2 pivot { get => pivotValue; set => pivotValue = value; }

        /// <summary>The size beyond the span of the anchors in the parent's rect.</summary>
        public Vector2 sizeDelta { get => sizeDeltaValue; set => sizeDeltaValue = value; }

        private Rect ParentRect => parent is RectTransform p ? p.rect : default;

        /// <summary>In local space, around the pivot.</summary>
        public Rect rect
        {
            get
            {
                var span = ParentRect.size;
                var size = sizeDeltaValue + new Vector2(span.x * (anchorMaxValue.x - anchorMinValue.x), span.y * (anchorMaxValue.y - anchorMinValue.y));
                return new Rect(-pivotValue.x * size.x, -pivotValue.y * size.y, size.x, size.y);
            }
        }

        /// <summary>The pivot's place relative to the anchors' reference point in the parent's rect.</summary>
        public Vector2 anchoredPosition
        {
            get => (Vector2)localPosition - AnchorReference;
            set
            {
                var reference = AnchorReference;
                localPosition = new Vector3(value.x + reference.x, value.y + reference.y, localPosition.z);
            }
        }

        private Vector2 AnchorReference
        {
            get
            {
                var p = ParentRect;
                return new Vector2(p.xMin + p.width * Mathf.Lerp(anchorMinValue.x, anchorMaxValue.x, pivotValue.x),
                    p.yMin + p.height * Mathf.Lerp(anchorMinValue.y, anchorMaxValue.y, pivotValue.y));
            }
        }
    }
}
