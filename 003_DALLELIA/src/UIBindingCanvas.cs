/*
 * Manages UIBinding attachments for a Canvas. CreateBinding gives the bound object a UIBinding,
 * ensures a UIBindingSource on the bind point and registers that source; the canvas drops the
 * source again when the source reports its own destruction. A bind point can be an existing
 * transform or a temporary child created under a target at a local or world position. Temporary
 * points are marked isTemp, and their GameObject is destroyed when bindings are deleted from them.
 * The lookups read the binding list of the source found on a bind point.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using XPEngine;
namespace DALLELIA
{
    [RequireComponent(typeof(Canvas))]
    [DisallowMultipleComponent]
    public class UIBindingCanvas : UIBehaviour
    {
        /// <summary>
        /// Each source appears at most once. An entry leaves when a temporary point's bindings are
        /// deleted or when the source is destroyed.
        /// </summary>
        public List<UIBindingSource> bindingSources = new List<UIBindingSource>();
        /// <summary>
        /// 临时绑定点的名称
        /// </summary>
        private const string autoGenBindPointName = "[DALLELIA.TempBindPoint]";

        public UIBinding CreateBinding(GameObject go, Transform bindPoint)
        {
            // Unity's null checks also reject destroyed objects; in that case the result is null.
            if (!go || !bindPoint) return null;

            var uiBinding = go.EnsureComponent<UIBinding>();

            var bindingPath = bindPoint.gameObject.EnsureComponent<UIBindingSource>();
            // 将绑定信息添加到绑定位置的绑定路径上
            bindingPath.AddBinding(uiBinding);
            // The destroy handler is subscribed only on first registration, so a reused bind point
            // gets one handler, not one per binding.
            if (!bindingSources.Contains(bindingPath))
            {
                bindingSources.Add(bindingPath);

                bindingPath.onDestroy += source =>
                {
                    bindingSources.Remove(source);
                };
            }
            return uiBinding;
        }

        /// <summary>
        /// bindPosition is local to targetGo. Returns null if go is missing; otherwise each call
        /// creates a new child bind point, so a matching DeleteBinding is needed to avoid piling
        /// up temporary objects.
        /// </summary>
        public UIBinding CreateBinding(GameObject go, GameObject targetGo, Vector3 bindPosition)
        {
            if (!go) return null;
            var tempBindPoint = CreateTempBindPoint(targetGo);
            tempBindPoint.localPosition = bindPosition;
            var binding = CreateBinding(go, tempBindPoint);
            // bindPoint is the new temporary source here because AddBinding assigns it; marking it
            // temporary lets the delete methods destroy the point.
            binding.bindPoint.isTemp = true;
            return binding;
        }

        public UIBinding CreateBindingByWorld(GameObject go, GameObject targetGo, Vector3 worldPosition)
        {
            if (!go) return null;
            var tempBindPoint = CreateTempBindPoint(targetGo);
            // Assigning position instead of localPosition places the point at a world location
            // while it stays parented to targetGo.
            tempBindPoint.position = worldPosition;
            var binding = CreateBinding(go, tempBindPoint);
            binding.bindPoint.isTemp = true;
            return binding;
        }

        private Transform CreateTempBindPoint(GameObject go)
        {
            var gameObject = new GameObject(autoGenBindPointName);
            var transform = gameObject.transform;
            // Passing false keeps the new point's local transform at identity, so a later
            // localPosition is relative to the target.
            transform.SetParent(go.transform, false);
            return transform;
        }

        /// <summary>
        /// 删除UIBindingCanvas单个绑定
        /// </summary>
        public void DeleteBinding(UIBinding uiBinding)
        {
            if (!uiBinding) return;
            var bindPoint = uiBinding.bindPoint;
            if (!bindPoint) return;
            // RemoveBinding clears the binding's bindPoint; the UIBinding component itself stays
            // on its object.
            bindPoint.RemoveBinding(uiBinding);

            //因为只有Canvas有这个功能，且Canvas可以随意设置绑定的地方，所以需要判断该UIBindingSource是不是临时创建的位置，是的话直接删掉该绑定点，不删会导致无限制的生成非常多的绑定点。
            if (bindPoint.isTemp)
            {
                // Removing the source from the list first keeps it out of lookups, since Unity's
                // Destroy only takes effect at the end of the frame.
                bindingSources.Remove(bindPoint);
                Destroy(bindPoint.gameObject);
            }
        }

        /// <summary>
        /// 删除UIBindingCanvas绑定点的所有绑定
        /// </summary>
        public int DeleteAllBindings(Transform bindPoint)
        {
            if (!bindPoint) return 0;

            var bindingSource = bindPoint.GetComponent<UIBindingSource>();
            if (!bindingSource) return 0;
            // The count of bindings removed; it is 0 when the point has no UIBindingSource.
            var count = bindingSource.RemoveAllBindings();

            if (bindingSource.isTemp)
            {
                bindingSources.Remove(bindingSource);
                Destroy(bindPoint.gameObject);
            }

            return count;
        }

        /// <summary>
        /// 获取UIBindingCanvas绑定点的所有绑定
        /// </summary>
        public List<UIBinding> GetBindings(Transform bindPoint)
        {
            // Returns the source's own list, not a copy, so a caller that changes it changes the
            // source; with no source, a fresh empty list is returned.
            return bindPoint &&
                   bindPoint.TryGetComponent<UIBindingSource>(out var bindingSource)
                       ? bindingSource.bindings
                       : new List<UIBinding>();
        }

        public UIBinding GetBinding(Transform bindPoint)
        {
            // Null when the point has no bindings.
            return GetBindings(bindPoint).FirstOrDefault();
        }

        public UIBinding GetBindingByKey(Transform bindPoint, string key)
        {
            // Returns the first binding whose key matches, or null if none does.
            return GetBindings(bindPoint).FirstOrDefault(b => b.key == key);
        }

        public UIBindingSource FindTempBindingSource(Transform sourceGo)
        {
            // Searches sourceGo and its descendants; the parameterless GetComponentsInChildren
            // skips inactive objects.
            var bindingSources = sourceGo.GetComponentsInChildren<UIBindingSource>();
            return bindingSources.FirstOrDefault(s => s.isTemp);
        }
    }
}
