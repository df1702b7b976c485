/*
 * An order that also carries a Delivery. The constructor stores builder.Delivery.Clone(), and
 * CreateBuilder gives each new builder its own Clone() before Fill copies the shared order fields.
 * GetPaymentItems returns the same Payments sequence as the base entity.
 */
using System.Collections.Generic;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Deliveries;
using Brarovo.CashServer.Services.EntityBuilders.Orders;

namespace Brarovo.CashServer.Data
{
    public class DeliveryOrderEntity : OrderEntity, IDeliveryOrderEntity
    {
        public DeliveryOrderEntity(DeliveryOrderBuilder builder) : base(builder)
        {
            Delivery = builder.Delivery.Clone();
        }

        public Delivery Delivery { get; }

        public IEnumerable<IPaymentItem> GetPaymentItems()
        {
            return Payments;
        }

        public override IBaseOrderBuilder CreateBuilder()
        {
            return Fill(new DeliveryOrderBuilder { Delivery = Delivery.Clone() });
        }
    }
}
