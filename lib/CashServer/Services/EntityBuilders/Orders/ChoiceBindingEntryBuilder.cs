/*
 * A modifier being added to a dish while the order is edited; only the dish's builder creates it,
 * and that builder sets its rank.
 */
using System;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.CashServer.Services.EntityBuilders.Orders
{
    public class ChoiceBindingEntryBuilder : IChoiceBindingEntry
    {
        internal ChoiceBindingEntryBuilder(ICookingOrderItem parent, IProduct product, decimal amount, int rank)
        {
            Parent = parent;
            Product = product;
            Amount = amount;
            Rank = rank;
        }

        /// <summary>
        /// Each new modifier gets a fresh id.
        /// </summary>
        public Guid Id { get; } = Guid.NewGuid();

        public IProduct Product { get; }

        public decimal Amount { get; set; }

        public decimal Sum
        {
            // Worked out on every read from the product's current price: a price of 1.50 and an
            // amount of 2 give 3.00.
            get { return Product.Price * Amount; }
        }

        public int Rank { get; }

        public ICookingOrderItem Parent { get; }
    }
}
