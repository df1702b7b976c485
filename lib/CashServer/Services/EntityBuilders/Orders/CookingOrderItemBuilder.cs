/*
 * A dish being edited in an order. It takes its cooking place from the product, starts as course
 * 1, and owns its modifiers, which AddModifier creates with this dish as their parent.
 */
using System;
using System.Collections.Generic;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.CashServer.Services.EntityBuilders.Orders
{
    public class CookingOrderItemBuilder : ICookingOrderItemBuilder
    {
        private readonly List<IChoiceBindingEntry> modifiers = new List<IChoiceBindingEntry>();

        public CookingOrderItemBuilder(IProduct product, decimal amount)
        {
            Product = product;
            Amount = amount;
            // Read once here, so the setter can later move the dish to another cooking place
            // without touching the product.
            CookingPlace = product.CookingPlace;
        }

        public Guid Id { get; } = Guid.NewGuid();

        public IProduct Product { get; }

        public decimal Amount { get; set; }

        public decimal Sum
        {
            // Only the dish's own price times its amount; the modifiers' sums are not included,
            // because GetChargedItems counts the modifiers as separate items.
            get { return Product.Price * Amount; }
        }

        public IRestaurantSection CookingPlace { get; set; }

        public int Course { get; set; } = 1;

        public IReadOnlyCollection<IChoiceBindingEntry> Modifiers
        {
            get { return modifiers; }
        }

        public DateTime? PrintTime { get; set; }

        public bool Deleted { get; set; }

        public ChoiceBindingEntryBuilder AddModifier(IProduct product, decimal amount)
        {
            // The rank is the count before adding, so modifiers rank 0, 1, 2 in the order they are
            // added.
            var modifier = new ChoiceBindingEntryBuilder(this, product, amount, modifiers.Count);
            modifiers.Add(modifier);
            return modifier;
        }
    }
}
