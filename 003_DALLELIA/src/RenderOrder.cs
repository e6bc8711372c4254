/*
 * Drives the sorting order and sorting layer of one object and, optionally, of the renderers below
 * it. The final order is the serialized order plus the order of an assigned RenderOrderGroup. It
 * goes onto a Renderer on this object when there is one; otherwise it goes onto a Canvas with
 * override sorting, which is added when overrideSorting is set. In AllChild mode, the original
 * orders of descendant renderers are recorded once and each is shifted by the group order. Awake
 * records before it applies, and the Type, Order, GroupOrder, OverrideSorting and sorting layer
 * setters reapply when their value changes.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

namespace DALLELIA
{
    public class RenderOrder : MonoBehaviour
    {
        /// <summary>
        /// Self touches only this object; AllChild also shifts descendant renderers that are not
        /// under another RenderOrder or RenderOrderGroup.
        /// </summary>
        public enum eUIDepthType
        {
            Self,
            AllChild
        }

        [SerializeField]
        private eUIDepthType type = eUIDepthType.Self;
        [SerializeField]
        private int order = 0;

        [SerializeField]
        private RenderOrderGroup groupOrder;
        [SerializeField]
        private bool raycastTarget = false;

        [SerializeField]
        private bool overrideSorting = false;
        [HideInInspector]
        public int SortingLayerIndex = 0;
        [SerializeField] private int sortingLayerID;
        [SerializeField] private string sortingLayerName = "Default";

        /// <summary>
        /// When false, Awake only records renderers, and nothing is applied until a setter or
        /// ResetRender runs.
        /// </summary>
        public bool AwakeRender = true;

        /// <summary>
        /// Descendant renderers paired with the sortingOrder they had when recorded. This recorded
        /// value is the base that ResetRender adds the group order to and that Rebuild writes back.
        /// </summary>
        private List<KeyValuePair<Renderer, int>> listChildeRenderer = new List<KeyValuePair<Renderer, int>>();
        private Renderer selfRenderer;
        public void Awake()
        {
            // Recording must come first so the child orders are captured before ResetRender shifts
            // them.
            RecordOriOrder();

            if (AwakeRender)
            {
                ResetRender();
            }
        }

        public void Start()
        {

        }

        public eUIDepthType Type
        {
            set
            {
                if (type == value)
                {
                    return;
                }
                type = value;
                Rebuild();
            }
            get
            {
                return type;
            }
        }

        public int Order
        {
            set
            {
                if (order == value)
                {
                    return;
                }
                order = value;
                ResetRender();
            }
            get
            {
                return order;
            }
        }

        public RenderOrderGroup GroupOrder
        {
            set
            {
                if (groupOrder == value)
                {
                    return;
                }
                groupOrder = value;
                Rebuild();
            }
            get
            {
                return groupOrder;
            }
        }

        public int GroupOrderValue
        {
            get
            {
                // With no group the offset is 0, so an order of 5 renders at 5; with a group of
                // order 100 it renders at 105.
                if (GroupOrder != null)
                {
                    return GroupOrder.GroupOrder;
                }
                return 0;
            }
        }

        public bool RaycastTarget
        {
            set
            {
                if (raycastTarget == value)
                {
                    return;
                }
                raycastTarget = value;
                // Without a Canvas the new value is only stored; ResetRender adds the raycaster
                // once it creates the Canvas.
                if (base.gameObject.GetComponent<Canvas>() == null)
                {
                    return;
                }
                GraphicRaycaster component = base.gameObject.GetComponent<GraphicRaycaster>();
                if (component == null & value)
                {
                    base.gameObject.AddComponent<GraphicRaycaster>();
                }
                if (component != null & value == false)
                {
                    GameObject.DestroyImmediate(component);
                }
            }
            get
            {
                return raycastTarget;
            }
        }

        public bool OverrideSorting
        {
            set
            {
                if (overrideSorting == value)
                {
                    return;
                }
                overrideSorting = value;
                Canvas component = base.gameObject.GetComponent<Canvas>();
                if (component != null & value == false)
                {
                    // The raycaster goes first because GraphicRaycaster requires a Canvas and
                    // Unity will not destroy a component that another one depends on. This also
                    // clears the stored raycastTarget flag.
                    RaycastTarget = false;
                    GameObject.DestroyImmediate(component);
                }
                ResetRender();
            }
            get
            {
                return overrideSorting;
            }
        }

        public int SortingLayerID
        {
            set
            {
                if (sortingLayerID == value)
                {
                    return;
                }

                sortingLayerID = value;
                ResetRender();
            }
            get
            {
                return sortingLayerID;
            }
        }

        public string SortingLayerName
        {
            set
            {
                if (sortingLayerName == value)
                {
                    return;
                }
                sortingLayerName = value;
                ResetRender();
            }
            get
            {
                return sortingLayerName;
            }
        }

        public void RecoverChild()
        {
            // Only forgets the cached renderers without restoring their orders; Rebuild restores
            // them before calling this.
            listChildeRenderer.Clear();
            selfRenderer = null;
        }

        public void Rebuild()
        {
            int count = listChildeRenderer.Count;
            for (int i = 0; i < count; i++)
            {
                // Children get their recorded orders back before the cache is cleared. Otherwise
                // re-recording would capture shifted orders and the group offset would be added
                // twice: a child recorded at 3 with group 100 would end at 203 instead of 103.
                if (listChildeRenderer[i].Key != null)
                {
                    listChildeRenderer[i].Key.sortingOrder = listChildeRenderer[i].Value;
                    // The layer is not restored; the current ID and name are written, and because
                    // the name is assigned last it decides when the two disagree.
                    listChildeRenderer[i].Key.sortingLayerID = this.sortingLayerID;
                    listChildeRenderer[i].Key.sortingLayerName = this.SortingLayerName;
                }
            }
            RecoverChild();

            RecordOriOrder();
            ResetRender();
        }

        public void RecordOriOrder()
        {
            if (selfRenderer == null)
            {
                selfRenderer = gameObject.GetComponent<Renderer>();
            }
            // Children are collected only while the list is empty, so a repeated call does not
            // overwrite the original orders with shifted ones.
            if (Type == eUIDepthType.AllChild && listChildeRenderer.Count == 0)
            {
                RecursionFindRenderer(gameObject.transform);
            }
        }

        public void ResetRender()
        {
            // For example, order 5 with group order 100 gives 105.
            int curOrder = this.Order + GroupOrderValue;
            if (selfRenderer != null)
            {
                selfRenderer.sortingOrder = curOrder;
                selfRenderer.sortingLayerID = SortingLayerID;
                selfRenderer.sortingLayerName = SortingLayerName;
            }
            else
            {
                RaycastTarget = this.raycastTarget;
                OverrideSorting = this.overrideSorting;
                // With no Renderer on this object, the order can only take effect through a Canvas
                // with override sorting; the Canvas is created on demand.
                if (overrideSorting == true)
                {
                    Canvas canvas = base.gameObject.GetComponent<Canvas>();
                    if (canvas == null)
                    {
                        canvas = base.gameObject.AddComponent<Canvas>();
                    }
                    canvas.overrideSorting = true;
                    canvas.sortingOrder = curOrder;
                    canvas.sortingLayerID = SortingLayerID;
                    canvas.sortingLayerName = SortingLayerName;
                    // The RaycastTarget setter above returns early without a Canvas, so the
                    // raycaster for a serialized raycastTarget is added here.
                    if (raycastTarget && base.gameObject.GetComponent<GraphicRaycaster>() == null)
                    {
                        base.gameObject.AddComponent<GraphicRaycaster>();
                    }
                }
            }
            if (Type == eUIDepthType.AllChild)
            {
                int count = listChildeRenderer.Count;
                for (int i = 0; i < count; i++)
                {

                    if (listChildeRenderer[i].Key != null)
                    {
                        // Children get only their recorded order plus the group order; Order is
                        // not added. So a child recorded at 3, with order 5 and group 100, ends at
                        // 103.
                        listChildeRenderer[i].Key.sortingOrder = listChildeRenderer[i].Value + GroupOrderValue;
                        listChildeRenderer[i].Key.sortingLayerID = this.sortingLayerID;
                        listChildeRenderer[i].Key.sortingLayerName = this.SortingLayerName;
                    }
                }
            }
        }

        void RecursionFindRenderer(Transform tran)
        {
            if (tran == null)
            {
                return;
            }

            if (tran.childCount > 0)
            {
                int childCount = tran.childCount;
                for (int i = 0; i < childCount; ++i)
                {
                    Transform child = tran.GetChild(i);
                    // A child carrying its own RenderOrder or RenderOrderGroup is skipped together
                    // with its whole subtree, leaving those objects to their own component.
                    if (child.GetComponent<RenderOrder>() == null && child.GetComponent<RenderOrderGroup>() == null)
                    {
                        Renderer childRenderer = child.GetComponent<Renderer>();
                        if (childRenderer != null)
                        {
                            // The current order is stored as the original, so collection must
                            // happen before any shift is applied.
                            listChildeRenderer.Add(new KeyValuePair<Renderer, int>(childRenderer, childRenderer.sortingOrder));
                        }

                        RecursionFindRenderer(child);
                    }
                }

            }
        }
    }
}
