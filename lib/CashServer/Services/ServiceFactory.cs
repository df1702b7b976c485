/*
 * Holds the cash server's services and entity storages in one object, which the container
 * registers as a singleton and ServiceFactory.Instance resolves. The constructor creates each
 * service, passing the factory itself to most of them. The property initializers that create
 * Config, both storages, DataFactory and BraratroCard51 run before the constructor body. Instance
 * and CashServer are looked up in RuntimeProxyContainer.Services on every read, so they work only
 * once that provider has been set.
 */
using Brarovo.CashServer.Configs;
using Brarovo.Framework.Common.DependencyInjection;

namespace Brarovo.CashServer.Services
{
    public class ServiceFactory : IServiceFactory
    {
        public ServiceFactory(ICashChequeService cashCheques)
        {
            CashCheques = cashCheques;
            // These services receive the factory before its later properties are set;
            // LocalDevices, Orders and PersonalSessions only store the reference and read it
            // later.
            LocalDevices = new LocalDevicesService(this);
            CashRegister = new CashRegisterService(this);
            Documents = new DocumentsService(this);
            Orders = new OrdersService(this);
            Users = new UsersService();
            Reports = new ReportsService();
            AllergenGroup = new AllergenGroupService(this);

            CafeSessions = new CafeSessionsService(this);
            PersonalSessions = new PersonalSessionsService(this);
            Deliveries = new DeliveriesService(this);
        }

        /// <summary>
        /// The container's single instance.
        /// </summary>
        public static IServiceFactory Instance
        {
            get { return (IServiceFactory)RuntimeProxyContainer.Services.GetService(typeof(IServiceFactory)); }
        }

        /// <summary>
        /// Settable, so the whole settings object can be replaced; services such as
        /// LocalDevicesService read it anew on each access.
        /// </summary>
        public SerializableConfig Config { get; set; } = new SerializableConfig();

        public EntitiesStorage ServerEntities { get; } = new EntitiesStorage();

        public EntitiesStorage FrontEntities { get; } = new EntitiesStorage();

        public LocalDevicesService LocalDevices { get; }

        public CashRegisterService CashRegister { get; }

        public ICashChequeService CashCheques { get; }

        public DocumentsService Documents { get; }

        public OrdersService Orders { get; }

        public UsersService Users { get; }

        public ReportsService Reports { get; }

        public CashServerService CashServer
        {
            get { return (CashServerService)RuntimeProxyContainer.Services.GetService(typeof(CashServerService)); }
        }

        public AllergenGroupService AllergenGroup { get; }

        public CafeSessionsService CafeSessions { get; }

        public PersonalSessionsService PersonalSessions { get; }

        public DeliveriesService Deliveries { get; }

        public DataFactory DataFactory { get; } = new DataFactory();

        public BraratroCard51Service BraratroCard51 { get; } = new BraratroCard51Service();
    }
}
