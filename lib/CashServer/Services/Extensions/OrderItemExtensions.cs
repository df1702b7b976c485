using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Framework.Common;

namespace Brarovo.CashServer.Services.Extensions
{
    public static class OrderItemExtensions
    {
        public static bool Printed(this ICookingOrderItem item)
        {
            return item.PrintTime.HasValue;
        }

        public static bool IsDeleted(this ICookingOrderItem item)
        {
            return item.Deleted;
        }

        /// <summary>
        /// The dish followed by its modifiers.
        /// </summary>
        public static IEnumerable<IOrderItem> WithIncludedChildren(this ICookingOrderItem item)
        {
            return new IOrderItem[] { item }.Concat(item.Modifiers);
        }

        /// <summary>
        /// The items an order charges: each dish followed by its modifiers; a deleted dish and its
        /// modifiers are not charged.
        /// </summary>
        public static IEnumerable<IOrderItem> GetChargedItems(this IEnumerable<IOrderItem> items)
        {
            return items.SelectMany(item => item is ICookingOrderItem dish
                ? dish.Deleted ? Enumerable.Empty<IOrderItem>() : dish.WithIncludedChildren()
                : item.AsSequence());
        }

        /// <summary>
        /// A modifier whose product has no cooking place of its own is cooked in its dish.
        /// </summary>
        public static bool GetCookWithMainDish(this IChoiceBindingEntry entry)
        {
            return entry.Product.CookingPlace == null;
        }

        public static IRestaurantSection GetCookingPlace(this IChoiceBindingEntry entry)
        {
            return entry.Product.CookingPlace ?? entry.Parent.CookingPlace;
        }
    }
}
