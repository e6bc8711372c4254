// Stand-in for UnityEngine.EventSystems event data: BaseEventData, PointerEventData, RaycastResult.
namespace UnityEngine.EventSystems
{
    public class BaseEventData
    {
        public BaseEventData(EventSystem eventSystem) { }
    }

    /// <summary>The host that delivers pointer events fills these values.</summary>
    public class PointerEventData : BaseEventData
    {
        public PointerEventData(EventSystem eventSystem) : base(eventSystem) { }

        public Vector2 position { get; set; }

        public Vector2 delta { get; set; }

        /// <summary>Unscaled time of the last press.</summary>
        public float clickTime { get; set; }

        public bool dragging { get; set; }

        public GameObject pointerPress { get; set; }

        public GameObject pointerDrag { get; set; }

        public RaycastResult pointerCurrentRaycast { get; set; }

        public Camera pressEventCamera { get; set; }
    }

    public struct RaycastResult
    {
        public GameObject gameObject;

        /// <summary>The canvas's sorting order, then the graphic's place in drawing order; higher is on top.</summary>
        public int sortingOrder;

        public int depth;
    }
}
