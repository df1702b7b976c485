/*
 * An order builder for delivery orders: it carries a Delivery and saves as a DeliveryOrderEntity,
 * whether or not a table is set.
 */
using System.Collections.Generic;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Deliveries;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.CashServer.Services.EntityBuilders.Orders
{
    public class DeliveryOrderBuilder : OrderBuilder, IDeliveryOrder
    {
        public Delivery Delivery { get; set; } = new Delivery();

        /// <summary>
        /// Hands back the live Payments list, so payments added later show up when it is
        /// enumerated.
        /// </summary>
        public IEnumerable<IPaymentItem> GetPaymentItems()
        {
            return Payments;
        }

        public override IBaseOrderEntity ToBaseOrder()
        {
            return new DeliveryOrderEntity(this);
        }
    }
}
