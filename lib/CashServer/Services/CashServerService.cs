/*
 * Starts the terminal's cash server from local data. Init first reads and resets the
 * clean-shutdown mark, then loads the settings file. It checks the back-office connection only to
 * log a warning and runs the storage migration. Last, it fills the shared server entity storage
 * from one XML file per stored type, in the order StoredEntityTypes lists them.
 */
using System;
using System.Collections;
using System.IO;
using System.Xml.Serialization;
using log4net;
using Brarovo.CashServer.Configs;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Helpers;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Helpers;
using Brarovo.CashServer.Services.TimeManagement.TimeManagementMembersAttendance;
using Brarovo.CashServer.SqlServerCompact;
using Brarovo.CashServer.Sync;
using Brarovo.Framework.Common;
using Brarovo.Framework.Xml;

namespace Brarovo.CashServer.Services
{
    /// <summary>
    /// The terminal's own cash server: at start it loads the terminal's settings and the entities
    /// kept in the home path. The back-office server is not reached (it is offline here), so the
    /// terminal works from that storage alone.
    /// </summary>
    public class CashServerService
    {
        /// <summary>
        /// The kinds of entities the storage keeps, one XML file of each in EntitiesPath.
        /// </summary>
        private static readonly Type[] StoredEntityTypes =
        {
            typeof(RestaurantSection), typeof(RestaurantTable), typeof(PrintingAgentDevice), typeof(CashRegister),
            typeof(User), typeof(Role), typeof(PaymentType), typeof(CreditPaymentType), typeof(Product),
            typeof(Customer), typeof(Counteragent), typeof(Reserve), typeof(CafeSession), typeof(Attendance), typeof(ScheduleItem)
        };

        private readonly IServiceClientFactory serviceClientFactory;
        private readonly ISqlCeToSQLiteMigrator migrator;

        public CashServerService(IServiceClientFactory serviceClientFactory, ISqlCeToSQLiteMigrator migrator)
        {
            this.serviceClientFactory = serviceClientFactory;
            this.migrator = migrator;
        }

        private static ILog Log
        {
            get { return LogFactory.Instance.GetLogger(typeof(CashServerService)); }
        }

        public void Init()
        {
            // Init needs the shared factory to be a ServiceFactory; any other instance makes this
            // cast throw.
            var services = (ServiceFactory)ServiceFactory.Instance;
            // Taking the mark also sets it to false, so at the next start it reads true only if
            // SetLastShutdownIsCorrect runs before the program exits.
            if (!CashServerInfoHelper.TakeLastShutdownIsCorrect())
                Log.Warn("The program did not end correctly last time.");

            var (state, log) = SafeObjectStateSaver.TryLoadFromFileSafeWithLogEvents(HomePathHelper.ConfigFile, out SerializableConfig config);
            foreach (var message in log)
                Log.Logger.Log(message);
            Log.InfoFormat("Terminal settings: {0}.", state);
            // When the settings file cannot be loaded, config is null and default settings are
            // used.
            services.Config = config ?? new SerializableConfig();

            if (serviceClientFactory.CreateClient().ConnectionStatus != ConnectionStatus.Ok)
                Log.Warn("The back-office server is not reachable; the terminal works from its entities storage.");
            // Runs before any entity file is read, so the migration is finished first.
            migrator.MigrateIfNeeded();
            // Only the folder is ensured; no entity files are created here, and Load skips any
            // that are missing.
            Directory.CreateDirectory(HomePathHelper.EntitiesPath);
            foreach (var type in StoredEntityTypes)
                Load(services.ServerEntities, type);
        }

        private static void Load(EntitiesStorage storage, Type type)
        {
            // For example, the User type is read from User.xml.
            var file = Path.Combine(HomePathHelper.EntitiesPath, type.Name + ".xml");
            if (!File.Exists(file))
                return;
            using (var stream = File.OpenRead(file))
            {
                // Each file holds one serialized List of its type; every item must implement
                // IEntity, or the loop below throws.
                var entities = (IEnumerable)new XmlSerializer(typeof(System.Collections.Generic.List<>).MakeGenericType(type)).Deserialize(stream);
                var count = 0;
                foreach (IEntity entity in entities)
                {
                    storage.Add(entity);
                    count++;
                }
                Log.InfoFormat("{0} {1} entities loaded.", count, type.Name);
            }
        }
    }
}
