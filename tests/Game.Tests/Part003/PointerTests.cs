/*
 * Tests pointer components in two ways: by calling their handlers directly with PointerEventData
 * from UIScene, or by setting Input and ticking the engine. The tests check that user callbacks
 * run before the presentation objects added to UIGroup, and that a drag passes on to a parent
 * dragger. They also check that an outside-tap handler fires once, and how EmptyRaycast and
 * ImageAlphaHit change raycast hits.
 */
using System.Collections.Generic;
using DALLELIA;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using XPEngine;
using Xunit;

namespace Game.Tests.Part003
{
    public class PointerTests
    {
        [Fact]
        public void DragMovesByTheDeltaBeforeTheCallbacksAndPassesUpToTheParent()
        {
            var canvas = UIScene.NewCanvas();
            var list = UIScene.Rect("List", canvas, Vector2.zero, new Vector2(300, 300)).gameObject.AddComponent<BaseDragger>();
            var item = UIScene.Rect("Item", list.transform, new Vector2(10, 10), new Vector2(50, 50)).gameObject.AddComponent<BaseDragger>();
            item.UIGroup.Add(new SimpleMoveDraggerPresentation(item));
            var log = new List<string>();
            item.SetBeginDrag(e => log.Add("begin"));
            item.SetDrag(e => log.Add("drag " + item.transform.localPosition));
            item.SetDrop(e => log.Add("drop"));
            item.SetEndDrag(e => log.Add("end"));
            list.SetDrag(e => log.Add("list drag"));
            var e = UIScene.Pointer(new Vector2(10, 10), item.gameObject);
            e.delta = new Vector2(5, -3);
            item.OnBeginDrag(e);
            item.OnDrag(e);
            item.OnDrop(e);
            item.OnEndDrag(e);
            // Passes the drag event to the parent BaseDragger, List, whose callback logs last.
            item.ExecuteUpLevelDragHandler(e, EventTriggerType.Drag);
            // The item starts at local (10, 10), and the drag entry reads (15, 7). So the
            // presentation applies delta (5, -3) before SetDrag's callback runs.
            Assert.Equal(new[] { "begin", "drag (15.00, 7.00, 0.00)", "drop", "end", "list drag" }, log);
        }

        /// <summary>
        /// A presentation that logs its hooks, so the test can see that they run after the host's
        /// own enter and exit callbacks.
        /// </summary>
        internal class HoverLog : InOutPresentation
        {
            public readonly List<string> log;

            public HoverLog(BaseInOut host, List<string> log) : base(host) => this.log = log;

            public override void OnEnterPresentation(PointerEventData eventData) => log.Add("enter shown");

            public override void OnExitPresentation(PointerEventData eventData) => log.Add("exit shown");
        }

        [Fact]
        public void HoverCallsTheCallbackThenThePresentationAndNothingWhileInactive()
        {
            var hover = UIScene.Rect("Tip", UIScene.NewCanvas(), Vector2.zero, new Vector2(50, 50)).gameObject.AddComponent<BaseInOut>();
            var log = new List<string>();
            hover.UIGroup.Add(new HoverLog(hover, log));
            hover.SetEnter(e => log.Add("enter"));
            hover.SetExit(e => log.Add("exit"));
            var e = UIScene.Pointer(Vector2.zero);
            hover.OnPointerEnter(e);
            hover.OnPointerExit(e);
            // Once inactive, the host calls neither its callback nor its presentation, so the next
            // enter adds nothing to the log.
            hover.SetActive(false);
            hover.OnPointerEnter(e);
            Assert.Equal(new[] { "enter", "enter shown", "exit", "exit shown" }, log);
        }

        /// <summary>
        /// One click at a screen point, with press and release in separate ticks so each state
        /// change is seen in its own frame.
        /// </summary>
        static void Tap(Vector2 at)
        {
            Input.mousePosition = at;
            Input.SetMouseButton(0, true);
            Engine.Tick(0.02f);
            Input.SetMouseButton(0, false);
            Engine.Tick(0.02f);
        }

        [Fact]
        public void TapOutsideTheTargetCallsTheHandlerOnceAndATapOnItDoesNot()
        {
            // The canvas is at the origin and world units are screen pixels, so the popup covers
            // 400 to 600 on both axes.
            var popup = UIScene.Rect("Popup", UIScene.NewCanvas(), new Vector2(500, 500), new Vector2(200, 200)).gameObject;
            popup.AddComponent<EmptyRaycast>();
            var closed = new List<GameObject>();
            UIPressOther.Instance.SetAction(popup, go => closed.Add(go));
            // The first outside tap after SetAction is expected not to call the handler.
            Tap(new Vector2(100, 100));
            Assert.Empty(closed);
            // (550, 450) lies inside the popup, and EmptyRaycast makes it a raycast target, so
            // this tap lands on it.
            Tap(new Vector2(550, 450));
            Assert.Empty(closed);
            Tap(new Vector2(100, 100));
            Tap(new Vector2(100, 100));
            // Of the two later outside taps, the handler runs only once, and it is passed the
            // popup it was registered with.
            Assert.Equal(new[] { popup }, closed);
        }

        [Fact]
        public void EmptyRaycastTakesHitsOverItsRectAndImageAlphaHitSetsTheThreshold()
        {
            var canvas = UIScene.NewCanvas();
            var image = UIScene.Rect("Picture", canvas, Vector2.zero, new Vector2(100, 100)).gameObject.AddComponent<Image>();
            // The blocker spans x 10 to 70, so the point (30, 0) hits both it and the 100 by 100
            // image.
            var blocker = UIScene.Rect("Blocker", canvas, new Vector2(40, 0), new Vector2(60, 60)).gameObject.AddComponent<EmptyRaycast>();
            var hits = new List<RaycastResult>();
            EventSystem.current.RaycastAll(UIScene.Pointer(new Vector2(30, 0)), hits);
            // The blocker is the later sibling and draws on top, so it comes first even though it
            // shows nothing.
            Assert.Equal(new[] { blocker.gameObject, image.gameObject }, hits.ConvertAll(h => h.gameObject));

            var alphaHit = image.gameObject.AddComponent<ImageAlphaHit>();
            // Adding ImageAlphaHit sets the image's threshold to 0.5, and AlphaValue changes it
            // afterwards.
            Assert.Equal(0.5f, image.alphaHitTestMinimumThreshold);
            alphaHit.AlphaValue = 0.1f;
            Assert.Equal(0.1f, image.alphaHitTestMinimumThreshold);
        }
    }
}
