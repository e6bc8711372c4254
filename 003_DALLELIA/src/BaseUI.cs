/*
 * UI base component that sends showing, hiding and per-frame updates to a PresentationGroup built
 * in Awake around this panel. It also tracks an active flag and passes each change to the group's
 * IActivityPresentation members.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace DALLELIA
{
    public class BaseUI : UIBehaviour
    {
        protected RectTransform rectTran; //此RectTrans

        public PresentationGroup UIGroup { get; set; }

        protected override void Awake()
        {
            base.Awake();
            this.UIGroup = new PresentationGroup(this);
            rectTran = this.GetComponent<RectTransform>();
        }

        protected virtual void Update()
        {
            // Awake must have run first, because UIGroup is created there.
            this.UIGroup.Update();
        }

        /// <summary>
        /// 显示不要通过此函数！通过BaseUIManager的显示函数来进行
        /// </summary>
        public virtual void Show()
        {
            this.UIGroup.Show();
        }

        /// <summary>
        /// 隐藏不要通过此函数！通过BaseUIManager的隐藏函数来进行
        /// </summary>
        public virtual void Hide()
        {
            this.UIGroup.Hide();
        }

        /// <summary>
        /// Active starts true, so a first SetActive(true) does nothing unless force is set.
        /// </summary>
        public bool Active { get; private set; } = true;
        public virtual void SetActive(bool active,bool force=false)
        {
            if(!force && active == this.Active)
            {
                return;
            }
            // The flag is stored before the callbacks run, so they already see the new value.
            this.Active = active;
            if (active)
            {
                this.UIGroup.CallFirst<IActivityPresentation>((p) =>
                {
                    p.OnActivePresentation();
                });
            }
            else
            {
                this.UIGroup.CallFirst<IActivityPresentation>((p) =>
                {
                    p.OnDeactivePresentation();
                });
            }
        }
    }
}
