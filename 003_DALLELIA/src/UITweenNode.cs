/*
 * Plays anchored-position tweens on a list of RectTransforms, in edit mode as well, with context
 * menu entries. PlayTweenIn snaps each node to its start and tweens it to its end, and
 * PlayTweenOut does the reverse. Either one targets a single entry by index, or every entry when
 * the index is negative. Each entry keeps its last tween so a new play can kill it first, and
 * ClearTween completes and kills the tweens on every node.
 */
using UnityEngine;
using DG.Tweening;

namespace DALLELIA
{
    [RequireComponent(typeof(RectTransform))]
    [ExecuteInEditMode]
    public class UITweenNode:MonoBehaviour
    {
        [SerializeField] public TweenNode[] tweens;

        [ContextMenu("PlayTween In")]
        public void PlayTweenIn(int Index = -1)
        {
            if (tweens != null)
            {
                // A non-negative index must be inside the array; the default of -1 plays every
                // entry.
                if(Index >=0)
                {
                    TweenNode node = tweens[Index];
                    // Killing first stops an unfinished earlier tween from still moving the node
                    // alongside the new one.
                    node.tween?.Kill();
                    // Snapping to the start makes each play run the full path in duration seconds,
                    // wherever an earlier play left the node.
                    node.node.anchoredPosition = node.start;
                    node.tween = node.node.DOAnchorPos(node.end, node.duration).SetEase(node.ease);
                }
                else
                {
                    foreach (var node in tweens)
                    {
                        node.tween?.Kill();
                        node.node.anchoredPosition = node.start;
                        node.tween = node.node.DOAnchorPos(node.end, node.duration).SetEase(node.ease);
                    }
                }
            }
        }

        [ContextMenu("PlayTween Out")]
        public void PlayTweenOut(int Index = -1)
        {
            if (tweens != null)
            {
                if(Index >=0)
                {
                    TweenNode node = tweens[Index];
                    node.tween?.Kill();
                    node.node.anchoredPosition = node.end;
                    node.tween = node.node.DOAnchorPos(node.start, node.duration).SetEase(node.ease);
                }
                else
                {
                    foreach (var node in tweens)
                    {
                        node.tween?.Kill();
                        node.node.anchoredPosition = node.end;
                        node.tween = node.node.DOAnchorPos(node.start, node.duration).SetEase(node.ease);
                    }

                }

            }
        }
 
        public void ClearTween()
        {
            if (tweens != null)
            {
                foreach (var node in tweens)
                {
                    // Passing true completes the tweens before killing them, so nodes jump to the
                    // end of their current tween. It acts on every tween whose target is that
                    // RectTransform.
                    node.node.DOKill(true);
                }
            }
        }

        [System.Serializable]
        public class TweenNode
        {
            public RectTransform node;
            public Ease ease;
            public Vector2 start;
            public Vector2 end;
            public float duration;
            // The tween last played on this entry, killed before the next one starts.
            internal Tween tween;
        }
    }
}
