/*
 * Plays a drift of direction * distance over duration, with an optional parallel scale tween and
 * an optional CanvasGroup fade for RectTransforms. Start builds the DOTween sequence paused and
 * with auto-kill off, so Run can replay it, and Run needs Start to have built it first. When the
 * sequence completes, the one-off flags destroy either the GameObject or just this component.
 */
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine;
using XPEngine;

namespace DALLELIA
{
    //=====================================================
    // 方向飘移效果
    // 可附带缩放和透明度变化
    public class FloatEffect : MonoBehaviour
    {
        public float duration = 1;
        public Vector3 direction = Vector3.up;
        public float distance = 100f;
        public Ease floatEase = Ease.OutQuart;

        public Vector3 targetScale = Vector3.one;
        public Ease salceEase = Ease.OutQuart;

        public float targetOpacity = 0.5f;  // 目标透明度
        public Ease opacityEase = Ease.Linear;  // 透明度动画曲线

        public bool IsRunning { get; set; }
        public bool enableScale;
        public bool enableOpaticy;
        public bool autoRun;
        public bool oneOffComponent;
        public bool oneOffGameObject;

        Sequence sequence = null;
        void Start()
        {
            //------------------------------------------
            // 先移动
            sequence = DOTween.Sequence();
            // The target is fixed from the world position when Start runs, and every replay moves
            // toward that same point.
            TweenerCore<Vector3, Vector3, VectorOptions> move = transform.DOMove(transform.position + direction * distance, duration).SetEase(floatEase);
            // Join makes every tween in the sequence run in parallel rather than one after
            // another.
            sequence.Join(move);
            //------------------------------------------
            // 再大小
            if (enableScale)
            {
                TweenerCore<Vector3, Vector3, VectorOptions> scale = transform.DOScale(targetScale, duration).SetEase(salceEase);
                sequence.Join(scale);
            }

            //------------------------------------------
            // 再透明度
            if (enableOpaticy)
            {
                // The fade only applies to UI objects; the flag is ignored for a plain Transform.
                if (transform is RectTransform)
                {
                    TweenerCore<float, float, FloatOptions> fade = gameObject.EnsureComponent<CanvasGroup>().DOFade(targetOpacity, duration).SetEase(opacityEase);
                    sequence.Join(fade);
                }
            }

            //------------------------------------------
            // 最后的设置
            sequence.SetAutoKill(false).OnComplete(() =>
            {
                IsRunning = false;
                // oneOffGameObject takes precedence, and the return skips the component check.
                if (oneOffGameObject)
                {
                    sequence.Kill(false);
                    Destroy(gameObject);
                    return;
                }

                if (oneOffComponent)
                {
                    sequence.Kill(false);
                    Destroy(this);
                }
            });

            //------------------------------------------
            // 最后执行
            sequence.Pause();
            // Without autoRun the effect stays paused until Run is called.
            if (autoRun)
            {
                Run();
            }
        }



        public void Run()
        {
            IsRunning = true;
            // Rewinds and replays from the start, including any delay, and keeps the delay
            // unchanged.
            sequence.Restart(true, -1);
        }

        void OnDestroy()
        {
            // Auto-kill is off, so a sequence that no one-off option killed is killed here.
            if (sequence != null)
            {
                sequence.Kill(false);
            }
        }
    }
}
