// Stand-in for UnityEngine.EventSystems.ExecuteEvents: finds handlers up the hierarchy and calls them.
using System.Collections.Generic;

namespace UnityEngine.EventSystems
{
    public static class ExecuteEvents
    {
        public delegate void EventFunction<T1>(T1 handler, BaseEventData eventData);

        public static readonly EventFunction<IBeginDragHandler> beginDragHandler = (h, e) => h.OnBeginDrag((PointerEventData)e);

        public static readonly EventFunction<IDragHandler> dragHandler = (h, e) => h.OnDrag((PointerEventData)e);

        public static readonly EventFunction<IEndDragHandler> endDragHandler = (h, e) => h.OnEndDrag((PointerEventData)e);

        /// <summary>The object's handlers of that kind; a disabled or inactive behaviour does not handle.</summary>
        private static List<T> Handlers<T>(GameObject go)
        {
            var list = new List<T>();
            foreach (var c in go.GetComponents<T>())
            {
                if (!(c is Behaviour b) || b.isActiveAndEnabled) list.Add(c);
            }
            return list;
        }

        /// <summary>The first object from root upwards that handles the event, or null.</summary>
        public static GameObject GetEventHandler<T>(GameObject root) where T : IEventSystemHandler
        {
            for (var t = root == null ? null : root.transform; t != null; t = t.parent)
            {
                if (Handlers<T>(t.gameObject).Count > 0) return t.gameObject;
            }
            return null;
        }

        /// <summary>Sends the event to the first object from root upwards that handles it; returns that object.</summary>
        public static GameObject ExecuteHierarchy<T>(GameObject root, BaseEventData eventData, EventFunction<T> callbackFunction) where T : IEventSystemHandler
        {
            var handlerObject = GetEventHandler<T>(root);
            if (handlerObject == null) return null;
            foreach (var h in Handlers<T>(handlerObject)) callbackFunction(h, eventData);
            return handlerObject;
        }
    }
}
