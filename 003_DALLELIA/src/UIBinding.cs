/*
 * Keeps a UI element placed over a bindPoint's world position, moving it only when that position
 * changes, and unregisters from the bindPoint when destroyed. Awake finds the root canvas. On a
 * world-space canvas, Refresh copies the position directly; otherwise it projects the position
 * through the main camera onto the canvas.
 */
using UnityEngine;
using UnityEngine.EventSystems;

namespace DALLELIA
{
    public class UIBinding : UIBehaviour
    {
        public string key=string.Empty;
        public UIBindingSource bindPoint;  //少年  绑定节点
        public object userData;

        public System.Action<UIBinding> onDestroy;  //销毁回调

        private RectTransform rectTran;
        private Canvas canvas;
        private bool isValid;
        /// <summary>
        /// This starts at infinity so that the first valid Update always refreshes.
        /// </summary>
        private Vector3 lastWorldPos = Vector3.positiveInfinity;
        protected override void Awake()
        {
            base.Awake();
            this.rectTran = this.transform as RectTransform;
            //不允许嵌套！
            if (this.rectTran)
            {
                this.canvas = this.rectTran.GetComponentInParent<Canvas>()?.rootCanvas;
            }
            this.isValid = this.rectTran && this.canvas;
        }

        private void Update()
        {
            if(!isValid || !this.bindPoint)
            {
                return;
            }
            // Only the bind point's movement is checked, so a moving camera on its own does not
            // trigger Refresh.
            if(this.lastWorldPos == this.bindPoint.transform.position)
            {
                return;
            }
            this.lastWorldPos = this.bindPoint.transform.position;

            this.Refresh();
        }

        public virtual void Refresh()
        {
            if (!this.canvas)
            {
                return;
            }
            if (canvas.renderMode == RenderMode.WorldSpace)
            {
                this.rectTran.position = this.bindPoint.transform.position;
            }
            else
            {
                var myScreenPos = Camera.main.WorldToScreenPoint(this.bindPoint.transform.position);
                Vector3 tmpWorldPos;
                // If the screen point cannot be placed on the rect's plane, the position is left
                // as it was.
                if (RectTransformUtility.ScreenPointToWorldPointInRectangle(this.rectTran, myScreenPos, this.canvas.worldCamera, out tmpWorldPos))
                {
                    this.rectTran.position = tmpWorldPos;
                }
            }
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The callback runs before the binding is removed from the bindPoint.
            this.onDestroy?.Invoke(this);
            if (this.bindPoint)
            {
                this.bindPoint.RemoveBinding(this);
            }
        }
    }
}
