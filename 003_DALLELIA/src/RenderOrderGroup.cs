/*
 * Holds a group order and a list of RenderOrder members that add it to their own order. Add links
 * a member in both directions, and ResetRender reassigns this group on each listed member,
 * skipping destroyed entries.
 */
using System.Collections.Generic;
using UnityEngine;

namespace DALLELIA
{
    public class RenderOrderGroup : MonoBehaviour
    {
        [SerializeField]
        private int groupOrder;
        public int GroupOrder
        {
            get
            {
                return groupOrder;
            }
            set
            {
                // Members are not notified here; they read the new value the next time they
                // reapply their render settings.
                groupOrder = value;
            }
        }

        [SerializeField]
        public List<RenderOrder> group = new List<RenderOrder>();

        public void Add(RenderOrder order)
        {
            group.Add(order);
            // Assigning a different group makes the member rebuild, so its renderers pick up this
            // group's order at once.
            order.GroupOrder = this;
        }

        public void ResetRender()
        {
            int count = group.Count;
            for (int i = 0; i < count; i++)
            {
                RenderOrder order = group[i];
                if (order == null)
                {
                    continue;
                }
                order.GroupOrder = this;
            }
        }
    }
}
