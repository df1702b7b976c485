using System.Collections.Generic;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Deliveries;

namespace Brarovo.CashServer.Services.EntityBuilders.Orders
{
    public class DeliveryOrderBuilder : OrderBuilder, IDeliveryOrder
    {
        public Delivery Delivery { get; } = new Delivery();

        public IEnumerable<IPaymentItem> GetPaymentItems()
        {
            return Payments;
        }
    }
}
