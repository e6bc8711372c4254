using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

namespace DALLELIA
{
    //绑定点容器
    [DisallowMultipleComponent]
    public class UIBindingSource : UIBehaviour
    {
        public event Action<UIBindingSource> onDestroy;
        public bool isTemp = false;

        /// <summary>
        /// 绑定到该绑定点的绑定组件
        /// </summary>
        public List<UIBinding> bindings = new List<UIBinding>();

        /// <summary>
        /// 如果该组件脚本Destroy时，是否要DestroyGameObject掉此GameObject下所有绑定过的子物体
        /// </summary>
        public bool autoDestroyBindings = true;

        // 不能使用 OnEnable，因为初始化时 Inspector 面板里绑定关系的 Binder 会访问 binding
        protected override void Awake()
        {
            base.Awake();
            // This runs in Awake so that bindings serialized in the Inspector point back to this
            // source before anything reads them.
            bindings.ForEach(b => { b.bindPoint = this; });
        }

        /// <summary>
        /// 添加一个绑定到数据路径
        /// </summary>
        public void AddBinding(UIBinding binding)
        {
            // A binding is added to the list only once, but bindPoint is set and Refresh runs on
            // every call. A binding still listed in another source leaves that source first.
            if (binding.bindPoint && binding.bindPoint != this)
            {
                binding.bindPoint.RemoveBinding(binding);
            }
            if (!bindings.Contains(binding))
            {
                bindings.Add(binding);
            }

            binding.bindPoint = this;
            binding.Refresh();
        }

        /// <summary>
        /// 删除一个绑定到数据路径
        /// </summary>
        public bool RemoveBinding(UIBinding binding)
        {
            if (bindings.Remove(binding))
            {
                binding.bindPoint = null;
                return true;
            }

            return false;
        }

        /// <summary>
        /// 删除所有绑定，返回删除的个数
        /// </summary>
        public int RemoveAllBindings()
        {
            // Back-references are cleared before the list is emptied, so no binding keeps pointing
            // at this source.
            bindings.ForEach(b => b.bindPoint = null);
            var count = bindings.Count;
            bindings.Clear();
            return count;
        }

        protected override void OnDestroy()
        {
            base.OnDestroy();
            // The event fires first, so listeners such as UIBindingCanvas drop this source before
            // its bindings are detached and their objects destroyed.
            onDestroy?.Invoke(this);
            bindings.ForEach(b => b.bindPoint = null);
            if (autoDestroyBindings) bindings.ForEach(b => { Destroy(b.gameObject); });
        }
    }
}
