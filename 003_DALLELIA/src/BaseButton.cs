/*
 * Turns pointer presses on this UI object into single-slot down, up, click, post-up and long-press
 * callbacks, and forwards press and release to IButtonPresentation handlers through
 * UIGroup.CallAll. OnPointerDown caches the event data and the press-time rect. While that cache
 * is set, Update fires the long-press callback once the unscaled delay has passed, and plays the
 * release presentation early as soon as CanClick fails. OnPointerUp fires the remaining callbacks,
 * asks CanClick whether the release counts as a click, then clears the shared per-press state.
 */
using UnityEngine.Events;
using UnityEngine;
using UnityEngine.EventSystems;

namespace DALLELIA
{
    public class BaseButton : BaseUI,
                               IPointerDownHandler, IPointerUpHandler
    {
        /// <summary>
        /// Unscaled seconds a press must last before the long-click callback fires; SetLongClick
        /// overwrites it.
        /// </summary>
        float longClickDelayTime = 1f;

        /// <summary>
        /// Each slot holds one callback; the setters replace it rather than add to it.
        /// </summary>
        UnityAction<PointerEventData> onClick;
        UnityAction<PointerEventData> onDown;
        UnityAction<PointerEventData> onUp;
        UnityAction<PointerEventData> onPostUp;

        // cache for wait long click
        PointerEventData cacheEventData;
        /// <summary>
        /// Latched when the long click fires, which makes CanClick reject the click for the same
        /// press; only OnPointerUp clears it.
        /// </summary>
        bool longClickTriggered;
        UnityAction longClickCallback;

        // cache for check pos
        Rect cachePressRect;
        /// <summary>
        /// Keeps the release presentation to one call per press, whether Update plays it early or
        /// OnPointerUp plays it on release.
        /// </summary>
        bool upPresentationTriggered;

        protected override void Update()
        {
            base.Update();
            if (!Active)
                return;

            // A null cache means no press is in progress, so there is nothing to time or check.
            if (cacheEventData == null)
                return;

            //------------------------------------------
            // 检查长按时间
            if (longClickCallback != null               // 设置了长按
                && !longClickTriggered                  // 长按事件没有触发
                && Time.unscaledTime - cacheEventData.clickTime >= longClickDelayTime)   // 当前的时间 - 点击事件点击的时间 大于等于长按延迟时间时触发
            {
                //------------------------------------------
                // 按下时间达到长按延迟时间
                longClickCallback?.Invoke();        // 触发长按的回调事件
                // Latching stops the callback from firing again on later frames of the same press.
                longClickTriggered = true;
            }

            // Once the press can no longer become a click, for example after a long click, the
            // release presentation plays now rather than on release.
            if (!upPresentationTriggered && !CanClick(cacheEventData))  // 不能点击的话，抬起的呈现是可以触发的
            {
                UIGroup.CallAll<IButtonPresentation>(p => p.OnUpPresentation(cacheEventData));
                upPresentationTriggered = true;      // 抬起的动画呈现，和回调的点击事件之后的动画呈现只能触发一个
            }
        }

        /// <summary>
        /// 鼠标按下
        /// </summary>
        /// <param name="eventData"></param>
        public void OnPointerDown(PointerEventData eventData)
        {
            if (!Active)
                return;

            // Update compares this event's clickTime with Time.unscaledTime; with clickTime 5.0
            // and a delay of 1, the long click fires on the first frame at or after 6.0.
            cacheEventData = eventData;     // 事件数据
            //------------------------------------------
            if (rectTran != null)
            {
                // The rect is captured in local space at press time, and CanClick tests the
                // release point against it.
                cachePressRect = rectTran.rect;     // 获取按钮的 rect 参数
            }

            //------------------------------------------
            onDown?.Invoke(eventData);      // 按下的响应事件

            //------------------------------------------
            // 按钮呈现代码
            UIGroup.CallAll<IButtonPresentation>(p => p.OnDownPresentation(eventData));
        }

        /// <summary>
        /// 鼠标抬起
        /// </summary>
        /// <param name="eventData"></param>
        public void OnPointerUp(PointerEventData eventData)
        {
            if (!Active)
                return;

            //------------------------------------------
            onUp?.Invoke(eventData);

            //------------------------------------------
            if (!upPresentationTriggered)       // 抬起之前没有触发动画呈现，就在抬起的时候触发相应的呈现动画
            {
                // Skipped when Update already played the release presentation for this press.
                UIGroup.CallAll<IButtonPresentation>(p => p.OnUpPresentation(eventData));
            }

            //------------------------------------------
            if (CanClick(eventData))
            {
                // onPostUp below still runs whether or not the click fired.
                onClick?.Invoke(eventData);
            }

            //------------------------------------------
            onPostUp?.Invoke(eventData);

            //------------------------------------------
            upPresentationTriggered = false;            // 抬起呈现触发状态取消
            longClickTriggered = false;                 // 长按触发状态取消
            // Clearing the cache stops Update from polling until the next press.
            cacheEventData = null;                      // 事件数据清空
        }

        /// <summary>
        /// 点击和抬起的判定条件
        /// </summary>
        /// <param name="eventData"> Unity - 点击时的相关属性 </param>
        /// <returns></returns>
        bool CanClick(PointerEventData eventData)
        {
            //------------------------------------------
            // 当前长按事件已经触发了
            if (longClickTriggered)
            {
                // A long press consumes the click.
                return false;
            }

            //------------------------------------------
            // 点击时的位置和响应时的位置不一致【事件拖拽了】
            if (eventData.dragging && eventData.pointerPress != eventData.pointerDrag)
            {
                // The release must stay with the originally pressed object; a drag that moved to
                // another object cancels the click.
                return false;       // 鼠标需要一直按压第一次的按的目标，并且不能拖动走
            }

            //------------------------------------------
            // 当前物体没有 rect Trans 以及不属于 canvas 底下的物体时，默认可以点击
            if (rectTran == null)
            {
                // Without a RectTransform the rect test cannot run, so the release counts as a
                // click.
                return true;
            }

            //------------------------------------------
            // 判断抬起时是否在按下之前的范围内
            if (RectTransformUtility.ScreenPointToLocalPointInRectangle(rectTran, eventData.position, eventData.pressEventCamera, out Vector2 localPos)
                && cachePressRect.Contains(Vector3.Scale(localPos, rectTran.localScale)))
            {
                // The local point is scaled by localScale before the test; a local point of (10,
                // 0) under scale 2 is tested as (20, 0).
                return true;
            }


            //------------------------------------------
            // 方法：原本点击处的对象，和现在点击处的的对象是同一个
            // 判断抬起时鼠标下物体的事件响应者是否给点击物体的事件响应者一致，那么就可以触发这个点击事件
            if (ExecuteEvents.GetEventHandler<IPointerUpHandler>(eventData.pointerCurrentRaycast.gameObject) != eventData.pointerPress)
            {
                // Fallback when the release lands outside the rect: the object under the pointer
                // must resolve to the same IPointerUpHandler that took the press.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 给 Button 赋予响应方法单击
        /// </summary>
        public virtual void SetClick(UnityAction<PointerEventData> callback)
        {
            onClick = callback;
        }
        /// <summary>
        /// 给 Button 赋予响应方法按下
        /// </summary>
        public virtual void SetDown(UnityAction<PointerEventData> callback)
        {
            onDown = callback;
        }
        /// <summary>
        /// 给 Button 赋予响应方法抬起
        /// </summary>
        public virtual void SetUp(UnityAction<PointerEventData> callback)
        {
            onUp = callback;
        }
        /// <summary>
        /// 给 Button 赋予后续处理
        /// </summary>
        public virtual void SetPostUp(UnityAction<PointerEventData> callback)
        {
            onPostUp = callback;
        }
        /// <summary>
        /// 赋予长按的响应回调函数
        /// </summary>
        /// <param name="callback"> 响应的事件 </param>
        /// <param name="delayTime"> 长按的延迟时间 </param>
        public virtual void SetLongClick(UnityAction callback, float delayTime)
        {
            longClickCallback = callback;
            // Passing a null callback turns the long click off, and CanClick then only rejects
            // clicks for dragging or position.
            longClickDelayTime = delayTime;
        }
    }
}
