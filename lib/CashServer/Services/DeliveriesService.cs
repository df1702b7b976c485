using System.Collections.Generic;
using Brarovo.CashServer.Services.Data.Deliveries;

namespace Brarovo.CashServer.Services
{
    public class DeliveriesService
    {
        private readonly IServiceFactory services;

        public DeliveriesService(IServiceFactory services)
        {
            this.services = services;
        }

        /// <summary>
        /// The saved orders the order's delivery is split into, the order among them.
        /// </summary>
        public IReadOnlyList<IDeliveryOrderEntity> GetSplitDeliveryOrders(IDeliveryOrderEntity order)
        {
            return services.FrontEntities.GetAll<IDeliveryOrderEntity>(part => part.Delivery.Id == order.Delivery.Id);
        }
    }
}
