/*
 * A kitchen order whose cooking items are filled through the concrete list, while IKitchenOrder
 * readers get the same list as a plain sequence.
 */
using System;
using System.Collections.Generic;

namespace Brarovo.CashServer.Services.Data.Kitchen
{
    public class KitchenOrder : IKitchenOrder
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public int Number { get; set; }

        public ITable Table { get; set; }

        public IUser Waiter { get; set; }

        public List<KitchenOrderCookingItem> Items { get; } = new List<KitchenOrderCookingItem>();

        IEnumerable<IKitchenOrderCookingItem> IKitchenOrder.Items
        {
            get { return Items; }
        }
    }
}
