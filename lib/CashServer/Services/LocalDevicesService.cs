using System;
using System.Linq;
using Brarovo.CashServer.Data;

namespace Brarovo.CashServer.Services
{
    /// <summary>
    /// The devices this terminal's print agent serves, and the ones its settings choose.
    /// </summary>
    public class LocalDevicesService
    {
        private readonly IServiceFactory services;

        public LocalDevicesService(IServiceFactory services)
        {
            this.services = services;
        }

        /// <summary>
        /// The cash register the settings name; with none named, the first one there is.
        /// </summary>
        public CashRegister DefaultCashRegister
        {
            get
            {
                var id = services.Config.DefaultCashRegisterId;
                return id.HasValue
                    ? services.ServerEntities.TryGet<CashRegister>(id.Value)
                    : services.ServerEntities.GetAll<CashRegister>().FirstOrDefault();
            }
        }

        public PrintingAgentDevice ReportPrinter
        {
            get { return TryGetPrinter(services.Config.ReportPrinterId); }
        }

        public PrintingAgentDevice TryGetPrinter(Guid? id)
        {
            return services.ServerEntities.TryGet<PrintingAgentDevice>(id);
        }

        public AgentDevice TryGetDevice(Guid id)
        {
            return services.ServerEntities.TryGet<AgentDevice>(id);
        }
    }
}
