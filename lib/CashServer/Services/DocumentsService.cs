using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services
{
    public class DocumentsService
    {
        private readonly IServiceFactory services;

        public DocumentsService(IServiceFactory services)
        {
            this.services = services;
        }

        /// <summary>
        /// The section whose printers print the documents made on this terminal; null when the
        /// settings name none.
        /// </summary>
        public IRestaurantSection GetPointOfDocumentCreationForLocalTerminal()
        {
            return services.ServerEntities.TryGet<RestaurantSection>(services.Config.DocumentSectionId);
        }
    }
}
