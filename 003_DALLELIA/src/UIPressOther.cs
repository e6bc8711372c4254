/*
 * Watches for a press that lands outside one target object, then calls a handler once. SetAction
 * stores the target and handler, and the first update after it does nothing. After that, while the
 * target is active in the hierarchy, each press is raycast through the current EventSystem. A hit
 * on the target ignores the press; otherwise the handler runs with the target and both are
 * cleared.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using XPEngine;

namespace DALLELIA
{
    public class UIPressOther : Singleton<UIPressOther>
    {
        private GameObject target;
        private PressOtherHandler handler;
        private Vector3 position = Vector3.one;
        private List<RaycastResult> listRaycast = new List<RaycastResult>();
        private bool waitForEndOfFrame = false;

        public UIPressOther()
        {
            Updater.AddUpdate(OnUpdate);
        }

        public void SetAction(GameObject pTarget, PressOtherHandler pHandler)
        {
            target = pTarget;
            this.handler = pHandler;
            // A second SetAction replaces the earlier target and handler, so only one watch exists
            // at a time.
            waitForEndOfFrame = true;
        }

        public void SetAction(Component pTarget, PressOtherHandler pHandler)
        {
            target = pTarget.gameObject;
            this.handler = pHandler;
            waitForEndOfFrame = true;
        }

        public void Clear()
        {
            target = null;
            handler = null;
        }

        private void OnUpdate()
        {
            try
            {
                if (waitForEndOfFrame)
                {
                    waitForEndOfFrame = false;
                    return;
                }

                if (target != null && target.activeInHierarchy && InputUtil.IsTouchdown(out position))
                {
                    // Without an EventSystem nothing can be hit, so any press counts as outside.
                    if (EventSystem.current == null)
                    {
                        handler?.Invoke(target);
                        Clear();
                        return;
                    }

                    PointerEventData eventData = new PointerEventData(EventSystem.current);
                    eventData.position = position;
                    listRaycast.Clear();

                    EventSystem.current.RaycastAll(eventData, listRaycast);

                    int cnt = listRaycast.Count;
                    for (int i = 0; i < cnt; i++)
                    {
                        // Only a hit on the target object itself counts as inside; a hit on one of
                        // its children falls through and fires the handler.
                        if (listRaycast[i].gameObject == target)
                        {
                            return;
                        }
                    }

                    handler?.Invoke(target);
                    // Clearing makes the handler fire at most once per SetAction.
                    Clear();
                }
            }
            catch (System.Exception ex)
            {
                // Exceptions, including any thrown by the handler, are logged here rather than
                // passed up to the updater.
                Debuger.LogError(ex.ToString());
            }
        }
    }
}
