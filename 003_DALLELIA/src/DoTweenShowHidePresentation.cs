/*
 * Shows and hides the host by tweening its scale with DOTween. Hide shrinks it to zero and
 * deactivates the GameObject when the tween completes. Show activates it first and grows it to
 * scale one.
 */
using DG.Tweening;
using UnityEngine;

namespace DALLELIA
{
    public class DoTweenShowHidePresentation : UIPresentation, IShowHidePresentation
    {
        bool isHiding;

        bool isShowing;

        public Ease ScaleShowEaseType { get; set; } = Ease.InOutCubic;
        public Ease ScaleHideEaseType { get; set; } = Ease.InOutCubic;
        public float ScaleDuration { get; set; } = 1f;

        public DoTweenShowHidePresentation(Component com) : base(com)
        {
        }

        public void Hide()
        {
            // A call made while either tween is running is dropped, not queued, so a Show issued
            // during a Hide is lost.
            if (isHiding || isShowing) return;
            isHiding = true;
            HostTransfrom.DOScale(0f, ScaleDuration).SetEase(ScaleHideEaseType).OnComplete(() =>
            {
                isHiding = false;
                HostTransfrom.gameObject.SetActive(false);
            });
        }

        public void Show()
        {
            if (isHiding || isShowing) return;
            // The object is activated before the tween so it is visible while it grows. The target
            // is a uniform scale of 1, not the raw scale.
            HostTransfrom.gameObject.SetActive(true);
            isShowing = true;
            HostTransfrom.DOScale(1f, ScaleDuration).SetEase(ScaleShowEaseType).OnComplete(() =>
            {
                isShowing = false;
            });
        }
    }
}
