using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace Game.Tests.Part003
{
    /// <summary>A fresh scene with an overlay canvas at the origin, where world units are screen pixels.</summary>
    static class UIScene
    {
        public static Transform NewCanvas()
        {
            Engine.Reset();
            var canvas = new GameObject("Canvas");
            canvas.AddComponent<Canvas>();
            canvas.AddComponent<GraphicRaycaster>();
            new GameObject("EventSystem").AddComponent<EventSystem>();
            return canvas.transform;
        }

        /// <summary>A UI object under the parent, centred on pos (from the parent's centre), of that size.</summary>
        public static RectTransform Rect(string name, Transform parent, Vector2 pos, Vector2 size)
        {
            var rt = new GameObject(name).AddComponent<RectTransform>();
            rt.SetParent(parent, false);
            rt.sizeDelta = size;
            rt.anchoredPosition = pos;
            return rt;
        }

        /// <summary>A press as the input module makes it: at pos, now, on the object.</summary>
        public static PointerEventData Pointer(Vector2 pos, GameObject pressed = null) => new PointerEventData(EventSystem.current)
        {
            position = pos,
            clickTime = Time.unscaledTime,
            pointerPress = pressed
        };
    }
}
