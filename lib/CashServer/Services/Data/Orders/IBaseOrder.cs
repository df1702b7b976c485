using System;
using System.Collections.Generic;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services.Data.Orders
{
    public interface IBaseOrder : IEntity
    {
        int Number { get; }

        IUser Waiter { get; }

        /// <summary>
        /// Null for an order without a table (fast food, delivery).
        /// </summary>
        ITable Table { get; }

        DateTime OpenTime { get; }

        DateTime? CloseTime { get; }

        /// <summary>
        /// The cash register the order was closed on; null while it is open.
        /// </summary>
        ICashRegister CashRegister { get; }

        IEnumerable<IOrderItem> Items { get; }

        IEnumerable<IPaymentItem> Payments { get; }
    }
}
