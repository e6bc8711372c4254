/*
 * Tests BaseButton pointer handling and the BaseUI visual groups on a canvas built by UIScene,
 * with Engine.Tick advancing time for long presses and tweens. NewButton gives each button a
 * static press visual of 0.9 scale, a 10 degree turn and a 4 unit drop. It logs each callback with
 * the scale and y position at that moment, so the log also shows when the press visual is applied
 * and undone.
 */
using System.Collections.Generic;
using DALLELIA;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

namespace Game.Tests.Part003
{
    public class ButtonTests
    {
        static BaseButton NewButton(List<string> log)
        {
            var button = UIScene.Rect("Button", UIScene.NewCanvas(), new Vector2(100, 100), new Vector2(80, 40)).gameObject.AddComponent<BaseButton>();
            button.UIGroup.StaticButton(new Vector3(0.9f, 0.9f, 1), Quaternion.Euler(0, 0, 10), new Vector3(0, -4, 0));
            string State() => button.transform.localScale.x + "@" + button.transform.localPosition.y;
            button.SetDown(e => log.Add("down " + State()));
            button.SetUp(e => log.Add("up " + State()));
            button.SetClick(e => log.Add("click " + State()));
            button.SetPostUp(e => log.Add("post"));
            return button;
        }

        [Fact]
        public void PressGivesDownUpClickInOrderLongPressOnceAndNoClickOutsideOrWhileInactive()
        {
            var log = new List<string>();
            var button = NewButton(log);
            int longPresses = 0;
            // Long press fires after the pointer is held for 0.5 seconds.
            button.SetLongClick(() => longPresses++, 0.5f);
            var press = UIScene.Pointer(new Vector2(110, 95), button.gameObject);
            button.OnPointerDown(press);
            Engine.Tick(0.1f);
            button.OnPointerUp(press);
            // down sees the rest state and up the pressed one (scale 0.9, y 100 - 4 = 96); click
            // comes after the visual is restored, and post comes last.
            Assert.Equal(new[] { "down 1@100", "up 0.9@96", "click 1@100", "post" }, log);

            log.Clear();
            press = UIScene.Pointer(new Vector2(100, 100), button.gameObject);
            button.OnPointerDown(press);
            // Four 0.3 s ticks pass the 0.5 s threshold, yet the long press fires only once, and
            // the scale is back to 1 before release.
            for (int i = 0; i < 4; i++) Engine.Tick(0.3f);
            Assert.Equal(1, longPresses);
            Assert.Equal(1f, button.transform.localScale.x);
            button.OnPointerUp(press);
            // A release after a long press gives no click, and up sees the visual already
            // restored.
            Assert.Equal(new[] { "down 1@100", "up 1@100", "post" }, log);

            log.Clear();
            press = UIScene.Pointer(new Vector2(100, 100), button.gameObject);
            button.OnPointerDown(press);
            // Moving the pointer off the button before release cancels the click.
            press.position = new Vector2(300, 100);
            button.OnPointerUp(press);
            Assert.DoesNotContain(log, s => s.StartsWith("click"));

            log.Clear();
            // An inactive button ignores a press entirely, with no down callback either.
            button.SetActive(false);
            button.OnPointerDown(UIScene.Pointer(new Vector2(100, 100), button.gameObject));
            Assert.Empty(log);
        }

        [Fact]
        public void StaticPressVisualSetsScaleRotationOffsetAndRestoresThem()
        {
            // The press test sees the scale and offset come and go; the rotation here.
            var button = NewButton(new List<string>());
            var press = UIScene.Pointer(new Vector2(100, 100), button.gameObject);
            button.OnPointerDown(press);
            // Allows three decimal places; the rotation is 10 degrees on z while pressed.
            Assert.Equal(10f, button.transform.localEulerAngles.z, 3);
            button.OnPointerUp(press);
            Assert.Equal(Quaternion.identity, button.transform.localRotation);
        }

        [Fact]
        public void SetActiveSwapsTheImageMaterialOnRealChangesOrWhenForced()
        {
            var panel = UIScene.Rect("Panel", UIScene.NewCanvas(), Vector2.zero, new Vector2(50, 50)).gameObject;
            var image = panel.AddComponent<Image>();
            var ui = panel.AddComponent<BaseUI>();
            var normal = new Material(image.material) { name = "Normal" };
            var gray = new Material(image.material) { name = "Gray" };
            // normal is used while active and gray while inactive.
            ui.UIGroup.ActivityMaterial(normal, gray);
            ui.SetActive(true);
            // The UI is already active, so SetActive(true) is no change and the material is not
            // swapped.
            Assert.NotEqual(normal, image.material);
            ui.SetActive(false);
            Assert.Equal(gray, image.material);
            // After the material is cleared, repeating SetActive(false) does nothing, since the
            // state does not change; passing true as the second argument forces the swap.
            image.material = null;
            ui.SetActive(false);
            Assert.NotEqual(gray, image.material);
            ui.SetActive(false, true);
            Assert.Equal(gray, image.material);
            ui.SetActive(true);
            Assert.Equal(normal, image.material);
        }

        [Fact]
        public void ShowAndHideTweenTheScaleThenSwitchTheObject()
        {
            var panel = UIScene.Rect("Panel", UIScene.NewCanvas(), Vector2.zero, new Vector2(50, 50)).gameObject.AddComponent<BaseUI>();
            // Linear easing both ways over 1 second.
            panel.UIGroup.DoTweenShowHide(Ease.Linear, Ease.Linear, 1f);
            panel.Hide();
            Engine.Tick(0.25f);
            // Hide tweens the scale down from 1, so after a quarter of a second it is 0.75.
            Assert.Equal(0.75f, panel.transform.localScale.x, 3);
            panel.Show();
            Engine.Tick(0.25f);
            // Show during the hide does not reverse it: the scale keeps falling, and at 1 s the
            // hide ends, turning the object off with scale 0.
            Assert.Equal(0.5f, panel.transform.localScale.x, 3);
            Assert.True(panel.gameObject.activeSelf);
            Engine.Tick(0.5f);
            Assert.False(panel.gameObject.activeSelf);
            Assert.Equal(0f, panel.transform.localScale.x);

            // Show on a hidden panel turns it on at once and tweens the scale from 0 to 1: 0.5 at
            // half a second, and 1 once the tween ends.
            panel.Show();
            Assert.True(panel.gameObject.activeSelf);
            Engine.Tick(0.5f);
            Assert.Equal(0.5f, panel.transform.localScale.x, 3);
            Engine.Tick(0.6f);
            Assert.Equal(1f, panel.transform.localScale.x);
        }
    }
}
