/*
 * Checks two placement components. RenderOrder writes sorting orders to one renderer or to all
 * children, adding a RenderOrderGroup offset or routing the order through an override Canvas.
 * UIBindingCanvas keeps UI objects at the screen projection of world targets. Each test builds its
 * objects by hand on a reset engine, then reads back sortingOrder or screen positions, some of
 * them after ticks.
 */
using DALLELIA;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Part003
{
    public class PlacementTests
    {
        /// <summary>
        /// Builds a bare renderer with a known starting sortingOrder, so a test can see whether
        /// RenderOrder overwrote it.
        /// </summary>
        static MeshRenderer Renderer(string name, Transform parent, int order)
        {
            var r = new GameObject(name).AddComponent<MeshRenderer>();
            r.transform.SetParent(parent);
            r.sortingOrder = order;
            return r;
        }

        [Fact]
        public void RenderOrderSortsSelfOrAllChildrenWithTheGroupOffsetOrThroughAnOverrideCanvas()
        {
            Engine.Reset();
            var group = new GameObject("Group").AddComponent<RenderOrderGroup>();
            group.GroupOrder = 100;
            var effect = Renderer("Effect", null, 0);
            var self = effect.gameObject.AddComponent<RenderOrder>();
            self.Order = 5;
            Assert.Equal(5, effect.sortingOrder);
            group.Add(self);
            // Adding the component to the group adds its GroupOrder: 100 + 5 = 105.
            Assert.Equal(105, effect.sortingOrder);

            var panel = new GameObject("Panel");
            var a = Renderer("A", panel.transform, 1);
            var b = Renderer("B", a.transform, 2);
            var own = Renderer("Own", panel.transform, 0);
            own.gameObject.AddComponent<RenderOrder>().Order = 7;
            var all = panel.AddComponent<RenderOrder>();
            all.Type = RenderOrder.eUIDepthType.AllChild;
            group.Add(all);
            // AllChild adds the group's 100 to each child's own order, including nested ones (A 1
            // → 101, B under A 2 → 102). Own carries its own RenderOrder, which is not in the
            // group, so it keeps 7.
            Assert.Equal((101, 102, 7), (a.sortingOrder, b.sortingOrder, own.sortingOrder));

            all.RaycastTarget = true;
            all.OverrideSorting = true;
            var canvas = panel.GetComponent<Canvas>();
            // Override sorting puts a Canvas on the panel whose order is the group's 100 plus
            // Order 0. RaycastTarget also adds a GraphicRaycaster.
            Assert.Equal(100, canvas.sortingOrder);
            Assert.NotNull(panel.GetComponent<GraphicRaycaster>());
            all.Order = 3;
            Assert.True(canvas.overrideSorting);
            // Changing Order updates the canvas at once: 100 + 3.
            Assert.Equal(103, canvas.sortingOrder);
        }

        [Fact]
        public void BoundUIFollowsTheProjectedTargetAndBindingsCanBeDeleted()
        {
            var canvas = UIScene.NewCanvas();
            var bindings = canvas.gameObject.AddComponent<UIBindingCanvas>();
            var camera = new GameObject("Camera") { tag = "MainCamera" }.AddComponent<Camera>();
            camera.transform.position = new Vector3(0, 0, -10);
            var target = new GameObject("Target");
            target.transform.position = new Vector3(1, 2, 0);
            var label = UIScene.Rect("Label", canvas, Vector2.zero, new Vector2(40, 20)).gameObject;
            var binding = bindings.CreateBinding(label, target.transform);
            // CreateBinding places the label at the camera's screen projection of the target right
            // away, before any tick.
            Assert.Equal((Vector2)camera.WorldToScreenPoint(target.transform.position), (Vector2)label.transform.position);

            target.transform.position = new Vector3(-3, 0, 5);
            Engine.Tick(0.02f);
            Assert.Equal((Vector2)camera.WorldToScreenPoint(target.transform.position), (Vector2)label.transform.position);
            Assert.Same(binding, bindings.GetBinding(target.transform));

            var hpBar = UIScene.Rect("HpBar", canvas, Vector2.zero, new Vector2(40, 10)).gameObject;
            // The offset is added in world space: (-3, 0, 5) + (0, 1, 0) projects as (-3, 1, 5).
            var above = bindings.CreateBinding(hpBar, target, new Vector3(0, 1, 0));
            Assert.Equal((Vector2)camera.WorldToScreenPoint(new Vector3(-3, 1, 5)), (Vector2)hpBar.transform.position);
            // An offset binding uses a bind point object, and FindTempBindingSource returns that
            // object for the target.
            Assert.Same(above.bindPoint, bindings.FindTempBindingSource(target.transform));
            Assert.Null(bindings.CreateBinding(null, target, Vector3.zero));
            Assert.Null(bindings.CreateBindingByWorld(null, target, Vector3.zero));
            bindings.DeleteBinding(above);
            Engine.Tick(0.02f);
            // After deletion and a tick, the bind point is gone from under the target, while the
            // bound UI object survives.
            Assert.Equal(0, target.transform.childCount);
            Assert.True(hpBar);
            bindings.CreateBinding(hpBar, target.transform);
            Object.Destroy(hpBar);
            Engine.Tick(0.02f);

            // Both label and hpBar were bound to the target, and hpBar was then destroyed. The
            // expected count of 1 means the destroyed hpBar's binding is no longer among those
            // removed.
            Assert.Equal(1, bindings.DeleteAllBindings(target.transform));
            Assert.Null(binding.bindPoint);
            Object.Destroy(target);
            Engine.Tick(0.02f);
            // Destroying the target after its bindings are deleted leaves the label in place.
            Assert.True(label);
        }
    }
}
