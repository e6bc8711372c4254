/*
 * Collects the presentations attached to one BaseUI and dispatches to them by interface type.
 * CallAll runs an action on each match, CallFirst runs it on the first match in insertion order,
 * and Update ticks every entry. Show and Hide defer to the first show/hide presentation and fall
 * back to toggling the host's GameObject when there is none. The extension methods build
 * presentations for the group's host, add them and return the group so calls can be chained.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DALLELIA
{
    public class PresentationGroup
    {
        public BaseUI host;

        List<IUIPresentation> presentations = new List<IUIPresentation>();

        public PresentationGroup(BaseUI com)
        {
            host = com;
        }

        public void Add(IUIPresentation presentation)
        {
            // The same instance added twice is kept once.
            if (!presentations.Contains(presentation))
            {
                presentations.Add(presentation);
            }
        }

        public bool Remove(IUIPresentation presentation)
        {
            return presentations.Remove(presentation);
        }

        public void Clear()
        {
            presentations.Clear();
        }

        /// <summary>
        /// 执行指定类型的表现行为
        /// </summary>
        public int CallAll<T>(Action<T> call) where T : IUIPresentation
        {
            int count = 0;
            presentations.ForEach(p =>
            {
                // Matching is by runtime type, so a presentation that implements several
                // interfaces is reached by each matching T.
                if (p is T w)
                {
                    call(w);
                    count++;
                }
            });

            return count;
        }

        /// <summary>
        /// Returns false when nothing matches; Show and Hide use this to choose their fallback.
        /// </summary>
        public bool CallFirst<T>(Action<T> call) where T : IUIPresentation
        {
            foreach (var p in presentations)
            {
                if (p is T w)
                {
                    call(w);
                    return true;
                }
            }

            return false;
        }

        public void Update()
        {
            presentations.ForEach(p => { p.OnUpdatePresentation(); });
        }

        public void Show()
        {
            // A matching presentation activates the object itself; when there are several, only
            // the first one added is used.
            if (!CallFirst<IShowHidePresentation>(p => p.Show()))
            {
                host.gameObject.SetActive(true);
            }
        }

        public void Hide()
        {
            if (!CallFirst<IShowHidePresentation>(p => p.Hide()))
            {
                host.gameObject.SetActive(false);
            }
        }
    }

    public static class PresentationGroupExtensions
    {
        public static PresentationGroup StaticButton(this PresentationGroup group,
            Vector3 scale, Quaternion rotation, Vector3 offset)
        {
            // The presentation is only added when the host is a BaseButton; otherwise the group
            // comes back unchanged.
            if (group.host is BaseButton baseButton)
            {
                // It is built now, so the raw scale and rotation it restores on release are the
                // host's values at this call.
                StaticButtonPresentation presentation = new StaticButtonPresentation(baseButton);
                presentation.Scale = scale;
                presentation.Rotation = rotation;
                presentation.Offset = offset;
                group.Add(presentation);
            }

            return group;
        }

        public static PresentationGroup DoTweenShowHide(this PresentationGroup group,
            DG.Tweening.Ease showEase, DG.Tweening.Ease hideEase, float duration)
        {
            DoTweenShowHidePresentation showHidePresentation = new DoTweenShowHidePresentation(group.host);
            showHidePresentation.ScaleShowEaseType = showEase;
            showHidePresentation.ScaleHideEaseType = hideEase;
            showHidePresentation.ScaleDuration = duration;
            group.Add(showHidePresentation);
            return group;
        }

        public static PresentationGroup ActivityMaterial(this PresentationGroup group,
            Material activeMat, Material deactiveMat)
        {
            MaterialActivityPresentation presentation =
                new MaterialActivityPresentation(group.host, activeMat, deactiveMat);
            group.Add(presentation);
            return group;
        }
    }
}
