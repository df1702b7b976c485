/*
 * A delivery order: a base order that carries its Delivery data and its payment items.
 */
using System.Collections.Generic;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.CashServer.Services.Data.Deliveries
{
    public interface IDeliveryOrder : IBaseOrder
    {
        Delivery Delivery { get; }

        IEnumerable<IPaymentItem> GetPaymentItems();
    }
}
