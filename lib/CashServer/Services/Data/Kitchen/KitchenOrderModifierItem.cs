/*
 * A modifier line of a kitchen order; every property is settable, and the Id starts as a new Guid.
 */
using System;

namespace Brarovo.CashServer.Services.Data.Kitchen
{
    public class KitchenOrderModifierItem : IKitchenOrderModifierItem
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public IProduct Product { get; set; }

        public decimal Amount { get; set; }

        public IRestaurantSection Kitchen { get; set; }

        public bool IsSeparate { get; set; }
    }
}
