/*
 * Drives three tween components with simulated engine ticks and checks where they are at set
 * times: a bounce that drops and settles, a float that rises, scales, fades and destroys its
 * object, and a panel slid in, cleared and slid out.
 */
using DALLELIA;
using DG.Tweening;
using UnityEngine;
using Xunit;

namespace Game.Tests.Part003
{
    public class EffectTests
    {
        [Fact]
        public void BounceFloatAwayAndSlideInOutMoveAsTheirSettingsSay()
        {
            var canvas = UIScene.NewCanvas();
            var bounce = UIScene.Rect("Coin", canvas, new Vector2(0, 20), new Vector2(10, 10)).gameObject.AddComponent<BounceEffect>();
            bounce.mass = 1;
            bounce.dropDistance = 5;
            bounce.bounceCount = 1;
            bounce.bounceDamping = 0.5f;
            int ends = 0;
            bounce.onBounceEnd = () => ends++;
            bounce.Run();
            float time = 0;
            // Steps 0.01 s at a time until the bounce stops. The 5 s cap makes a bounce that never
            // ends fail the asserts instead of hanging.
            for (; bounce.IsRunning && time < 5; time += 0.01f) Engine.Tick(0.01f);
            Assert.Equal(2f, bounce.GetRunTime(), 3);
            Assert.Equal(2f, time, 1);
            // The coin starts at y 20 and drops dropDistance 5, so it comes to rest at 15.
            Assert.Equal(15f, bounce.transform.localPosition.y);
            Assert.Equal(1, ends);

            var effect = UIScene.Rect("Tip", canvas, Vector2.zero, new Vector2(10, 10)).gameObject.AddComponent<FloatEffect>();
            effect.floatEase = Ease.Linear;
            effect.enableScale = true;
            effect.targetScale = new Vector3(2, 2, 2);
            effect.enableOpaticy = true;
            effect.oneOffGameObject = true;
            // This tick happens before Run, and the asserted zero position shows that the float
            // does not start on its own.
            Engine.Tick(0.5f);
            var group = effect.GetComponent<CanvasGroup>();
            Assert.Equal(Vector3.zero, effect.transform.position);
            effect.Run();
            Engine.Tick(0.5f);
            // With a linear ease, y is halfway to the final 100 after half a second.
            Assert.Equal(50f, effect.transform.position.y, 3);
            Engine.Tick(0.5f);
            Assert.Equal(new Vector3(0, 100, 0), effect.transform.position);
            Assert.Equal(new Vector3(2, 2, 2), effect.transform.localScale);
            Assert.Equal(0.5f, group.alpha);
            // oneOffGameObject destroys the object when the float ends, so the Unity null check is
            // false.
            Assert.False(effect);

            var panel = UIScene.Rect("Panel", canvas, Vector2.zero, new Vector2(10, 10));
            var slide = panel.gameObject.AddComponent<UITweenNode>();
            slide.tweens = new[] { new UITweenNode.TweenNode { node = panel, ease = Ease.Linear, start = new Vector2(-200, 0), end = Vector2.zero, duration = 1 } };
            slide.PlayTweenIn();
            Assert.Equal(new Vector2(-200, 0), panel.anchoredPosition);
            Engine.Tick(0.25f);
            // Linear from -200 to 0 over 1 s: after 0.25 s, x is -200 + 200 × 0.25 = -150.
            Assert.Equal(new Vector2(-150, 0), panel.anchoredPosition);
            slide.ClearTween();
            // ClearTween snaps the node to its end position, not to where the tween had reached.
            Assert.Equal(Vector2.zero, panel.anchoredPosition);
            slide.PlayTweenOut(0);
            Engine.Tick(0.5f);
            // Playing out runs the path backwards from 0 toward -200, so half a second gives -100.
            Assert.Equal(new Vector2(-100, 0), panel.anchoredPosition);
        }
    }
}
