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

        /// <summary>
        /// The entities this terminal makes itself: its orders.
        /// </summary>
        EntitiesStorage FrontEntities { get; }

        LocalDevicesService LocalDevices { get; }

        CashRegisterService CashRegister { get; }

        ICashChequeService CashCheques { get; }

        DocumentsService Documents { get; }

        OrdersService Orders { get; }

        UsersService Users { get; }

        ReportsService Reports { get; }

        CashServerService CashServer { get; }

        AllergenGroupService AllergenGroup { get; }

        CafeSessionsService CafeSessions { get; }

        PersonalSessionsService PersonalSessions { get; }

        DeliveriesService Deliveries { get; }

        DataFactory DataFactory { get; }

        BraratroCard51Service BraratroCard51 { get; }
    }
}
