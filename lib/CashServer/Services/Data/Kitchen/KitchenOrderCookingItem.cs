/*
 * A dish on a kitchen order, with its modifiers kept in a list that callers fill directly and that
 * the interface exposes read-only.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.CashServer.Services.Data.Kitchen
{
    public class KitchenOrderCookingItem : IKitchenOrderCookingItem
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public IProduct Product { get; set; }

        public decimal Amount { get; set; }

        public IRestaurantSection Kitchen { get; set; }

        public bool Deleted { get; set; }

        public List<KitchenOrderModifierItem> Modifiers { get; } = new List<KitchenOrderModifierItem>();

        IReadOnlyCollection<IKitchenOrderModifierItem> IKitchenOrderCookingItem.Modifiers
        {
            get { return Modifiers; }
        }

        public IEnumerable<IKitchenOrderItem> WithIncludedSeparateChildren()
        {
            // The dish comes first, then its separate modifiers in list order; the sequence is
            // lazy, so it reflects the list at the time it is enumerated.
            return new IKitchenOrderItem[] { this }.Concat(Modifiers.Where(modifier => modifier.IsSeparate));
        }
    }
}
