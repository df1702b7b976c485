using System.Collections.Generic;

namespace Brarovo.CashServer.Services.Data.Kitchen
{
    /// <summary>
    /// What the kitchen cooks for one order.
    /// </summary>
    public interface IKitchenOrder : IEntity
    {
        int Number { get; }

        ITable Table { get; }

        IUser Waiter { get; }

        IEnumerable<IKitchenOrderCookingItem> Items { get; }
    }
}
