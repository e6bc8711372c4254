using UnityEngine.EventSystems;

namespace DALLELIA
{
    // ================================================================================
    // presentation
    public interface IUIPresentation
    {
        /// <summary>
        /// 更新呈现
        /// </summary>
        void OnUpdatePresentation();
    }

    public interface IActivityPresentation : IUIPresentation
    {
        /// <summary>
        /// 激活呈现
        /// </summary>
        void OnActivePresentation();

        /// <summary>
        /// 取消激活呈现
        /// </summary>
        void OnDeactivePresentation();
    }

    public interface IShowHidePresentation : IUIPresentation
    {
        /// <summary>
        /// 显示呈现
        /// </summary>
        void Show();

        /// <summary>
        /// 隐藏呈现
        /// </summary>
        void Hide();
    }

    /// <summary>
    /// BaseButton calls OnDownPresentation on every active press. It calls OnUpPresentation once
    /// per press, either at release or earlier, once the press can no longer become a click.
    /// </summary>
    public interface IButtonPresentation : IUIPresentation
    {
        /// <summary>
        /// 按下呈现
        /// </summary>
        void OnDownPresentation(PointerEventData eventData);

        /// <summary>
        /// 抬起呈现
        /// </summary>
        void OnUpPresentation(PointerEventData eventData);
    }

    /// <summary>
    /// BaseInOut calls these after its enter and exit callbacks.
    /// </summary>
    public interface IInOutPresentation : IUIPresentation
    {
        /// <summary>
        /// 进入呈现
        /// </summary>
        void OnEnterPresentation(PointerEventData eventData);

        /// <summary>

        /// 退出呈现
        /// </summary>
        void OnExitPresentation(PointerEventData eventData);
    }

    /// <summary>
    /// BaseDragger calls these before its own callbacks. OnDropPresentation runs on the drop
    /// target.
    /// </summary>
    public interface IDraggerPresentation : IUIPresentation
    {
        /// <summary>
        /// 开始拖动呈现
        /// </summary>
        void OnBeginDragPresentation(PointerEventData eventData);

        /// <summary>
        /// 拖动呈现
        /// </summary>
        void OnDragPresentation(PointerEventData eventData);

        /// <summary>
        /// 放下呈现
        /// </summary>
        void OnDropPresentation(PointerEventData eventData);

        /// <summary>
        /// 结束拖动呈现
        /// </summary>
        void OnEndDragPresentation(PointerEventData eventData);
    }
}
