using Brarovo.CashServer.Configs;

namespace Brarovo.CashServer.Services
{
    /// <summary>
    /// The cash server's services, as the terminal's code reaches them.
    /// </summary>
    public interface IServiceFactory
    {
        SerializableConfig Config { get; }

        /// <summary>
        /// The entities that come from the back office: sections, devices, products, users.
        /// </summary>
        EntitiesStorage ServerEntities { get; }

        LocalDevicesService LocalDevices { get; }

        CashRegisterService CashRegister { get; }

        ICashChequeService CashCheques { get; }

        DocumentsService Documents { get; }

        OrdersService Orders { get; }

    }
}
