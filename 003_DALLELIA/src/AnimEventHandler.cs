/*
 * Forwards an animation event received through OnAnimEventRecieve to the assigned handler, passing
 * itself so the handler can read userData.
 */
using UnityEngine;

namespace DALLELIA
{
    /// <summary>
    /// 动画事件回调
    /// </summary>
    public class AnimEventHandler : MonoBehaviour
    {
        public System.Action<AnimEventHandler, UnityEngine.AnimationEvent> handler;
        public object userData;

        public void OnAnimEventRecieve(UnityEngine.AnimationEvent animationEvent)
        {
            handler?.Invoke(this, animationEvent);
        }
    }
}
