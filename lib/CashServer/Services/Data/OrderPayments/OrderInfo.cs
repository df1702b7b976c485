using System;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.CashServer.Services.EntityBuilders.Orders;

namespace Brarovo.CashServer.Services.Data.OrderPayments
{
    /// <summary>
    /// An order to be paid and where; it holds the order's lock until it is disposed.
    /// </summary>
    public sealed class OrderInfo : IDisposable
    {
        private readonly ILockHolder lockHolder;

        public OrderInfo(IBaseOrderBuilder orderBuilder, OrderSplitInfo orderSplitInfo, ILockHolder lockHolder)
        {
            OrderBuilder = orderBuilder;
            OrderSplitInfo = orderSplitInfo;
            this.lockHolder = lockHolder;
        }

        public IBaseOrderBuilder OrderBuilder { get; }

        public OrderSplitInfo OrderSplitInfo { get; }

        public void Dispose()
        {
            lockHolder.Dispose();
        }
    }
}
