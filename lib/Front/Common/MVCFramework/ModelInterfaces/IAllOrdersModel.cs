using System;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// The terminal's orders as the screens see them.
    /// </summary>
    public interface IAllOrdersModel
    {
        /// <summary>
        /// The order the screens work on.
        /// </summary>
        IBaseOrderEntity SelectedOrderInfo { get; set; }

        /// <summary>
        /// The open order with the id; null when there is none.
        /// </summary>
        IBaseOrderEntity TryGetOpenedOrderInfoById(Guid id);
    }
}
