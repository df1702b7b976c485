using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services
{
    public class OrdersService
    {
        private readonly IServiceFactory services;

        public OrdersService(IServiceFactory services)
        {
            this.services = services;
        }

        /// <summary>
        /// The section fast food orders are made in; null when the settings name none.
        /// </summary>
        public IRestaurantSection TryGetFastFoodSection()
        {
            var id = services.Config.FastFoodSectionId;
            return id.HasValue ? services.ServerEntities.TryGet<RestaurantSection>(id.Value) : null;
        }
    }
}
