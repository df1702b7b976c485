/*
 * Holds the orders paid together along with each order's split info, keyed by order id. Orders
 * keeps the orders in the order given, and ReplaceOrder swaps in a new version while the split
 * info stays keyed by the id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Services.Data.OrderPayments;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Framework.Common;

namespace Brarovo.CashServer.Services.Data
{
    /// <summary>
    /// The orders paid together, and where each is paid.
    /// </summary>
    public sealed class OrdersPaymentInfo
    {
        private readonly Dictionary<Guid, OrderSplitInfo> splitInfos;

        public OrdersPaymentInfo(IEnumerable<Pair<IBaseOrderEntity, OrderSplitInfo>> orders)
        {
            var list = orders.ToList();
            Orders = list.Select(order => order.First).ToList();
            // ToDictionary throws when two entries share an order id, so each order may appear
            // only once.
            splitInfos = list.ToDictionary(order => order.First.Id, order => order.Second);
        }

        public IList<IBaseOrderEntity> Orders { get; }

        public IEnumerable<ICashRegister> CashRegisters
        {
            // A cash register that several orders are split onto is listed once.
            get { return splitInfos.Values.Select(info => info.CashRegister).Distinct(); }
        }

        public OrderSplitInfo GetOrderSplitInfoFor(Guid orderId)
        {
            // Throws KeyNotFoundException for an id that was not passed to the constructor.
            return splitInfos[orderId];
        }

        /// <summary>
        /// Puts the order's new version in place of the old one.
        /// </summary>
        public void ReplaceOrder(IBaseOrderEntity oldOrder, IBaseOrderEntity newOrder)
        {
            // When oldOrder is not in the list, IndexOf returns -1 and the indexer throws.
            Orders[Orders.IndexOf(oldOrder)] = newOrder;
        }
    }
}
