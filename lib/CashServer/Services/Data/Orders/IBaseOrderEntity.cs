using System;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.CashServer.Services.EntityBuilders.Orders;

namespace Brarovo.CashServer.Services.Data.Orders
{
    /// <summary>
    /// A saved order, as the terminal keeps it between edits.
    /// </summary>
    public interface IBaseOrderEntity : IBaseOrder, ILockable
    {
        /// <summary>
        /// The cash register a prepay of the order failed on; Guid.Empty when none did.
        /// </summary>
        Guid CashRegisterIdPrepayFailed { get; }

        /// <summary>
        /// The cash register the order's payment failed on; Guid.Empty when none did.
        /// </summary>
        Guid CashRegisterIdPaymentFailed { get; }

        /// <summary>
        /// A new builder holding the order, to edit it and save the result.
        /// </summary>
        IBaseOrderBuilder CreateBuilder();
    }
}
