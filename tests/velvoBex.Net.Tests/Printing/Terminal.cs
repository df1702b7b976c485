/*
 * Builds one in-process terminal shared by the printing tests: it fills the static service
 * container, then adds printers, a cash register, four sections, a table and a waiter to the
 * server entities and points the config at them. Each device's port is a file in a fresh temporary
 * folder, so tests read what was printed by polling that file with WaitFor, and Dispose deletes
 * the folder. The container is filled before ServiceFactory.Instance is read, and the printers are
 * created before the sections that store their ids.
 */
using System;
using System.IO;
using System.Threading;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Extensions;
using Brarovo.CashServer.SqlServerCompact;
using Brarovo.CashServer.Sync;
using Brarovo.Front.Common.Api;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.Framework.Common.Currency;
using Brarovo.Framework.Common.DependencyInjection;
using Brarovo.Front.Common.Ui.Core;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Main.MVC;
using Brarovo.Front.Model;
using Brarovo.Front.Views.Cheques;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace velvoBex.Net.Tests.Printing
{
    /// <summary>
    /// Names the xUnit collection whose tests share one Terminal, created before the first of them
    /// and disposed after the last.
    /// </summary>
    [CollectionDefinition(Name)]
    public class TerminalCollection : ICollectionFixture<Terminal>
    {
        public const string Name = "Terminal";
    }

    /// <summary>
    /// A terminal joined as the program joins it, whose printers' ports are files in a temporary
    /// folder: a hall with bill, document and label printers, a kitchen with dish and label
    /// printers, a bar with a dish printer, a terrace with none, a report printer and a cash
    /// register.
    /// </summary>
    public sealed class Terminal : IDisposable
    {
        /// <summary>
        /// A new GUID per instance keeps each run's port files apart in the shared temp folder.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "velvoBex-tests-" + Guid.NewGuid());
        /// <summary>
        /// NewOrder increments before use, so the first order gets number 101.
        /// </summary>
        private int orderNumber = 100;

        public Terminal()
        {
            Directory.CreateDirectory(folder);
            // Replaces the static container, so PrintManager and every service resolved through
            // RuntimeProxyContainer in these tests come from it; IPrintManagerForApi resolves to
            // the same singleton as IPrintManager.
            RuntimeProxyContainer.Services = new ServiceCollection()
                .ConfigureServiceFactory()
                .ConfigureCashServerServices()
                .RegisterServiceClientFactory()
                .AddSingleton<IAuthenticationTokenStore, AuthenticationTokenStore>()
                .AddSingleton<ISqlCeToSQLiteMigrator, SqlCeToSQLiteMigrator>()
                .AddSingleton<ICashChequeService, CashChequeService>()
                .AddSingleton<IUserInteractionService, UserInteractionService>()
                .RegisterModelFactory()
                .RegisterModels()
                .AddSingleton<IPrintManager, PrintManager>()
                .AddSingleton<IPrintManagerForApi>(provider => provider.GetService<IPrintManager>())
                .BuildServiceProvider();
            CurrencyHelper.SetCurrencyProviderResolver(() => FrontCorporatedProperties.Instance);

            // Read after the container is built; the entity lists and config below are reached
            // through this factory.
            Services = (ServiceFactory)ServiceFactory.Instance;
            BillPrinter = AddPrinter("bill");
            DocumentPrinter = AddPrinter("document");
            LabelPrinter = AddPrinter("label");
            LabelPrinter.IsLabelPrinter = true;
            KitchenPrinter = AddPrinter("kitchen");
            BarPrinter = AddPrinter("bar");
            ReportPrinter = AddPrinter("report");
            // The register's port is a file in the same folder, so WaitFor reads it as it reads a
            // printer's.
            CashRegister = new CashRegister { Name = "Register", Number = 1, Port = Path.Combine(folder, "register") };
            Services.ServerEntities.Add(CashRegister);

            // Each section stores only printer ids; the terrace gets none, which the failing-print
            // test relies on.
            Hall = AddSection(new RestaurantSection { Name = "Hall", BillPrinterId = BillPrinter.Id, DocumentPrinterId = DocumentPrinter.Id, StickerPrinterId = LabelPrinter.Id });
            Kitchen = AddSection(new RestaurantSection { Name = "Kitchen", DishPrinterId = KitchenPrinter.Id, StickerPrinterId = LabelPrinter.Id });
            Bar = AddSection(new RestaurantSection { Name = "Bar", DishPrinterId = BarPrinter.Id });
            Terrace = AddSection(new RestaurantSection { Name = "Terrace" });
            Table = new RestaurantTable { Number = 7, SectionId = Hall.Id };
            Services.ServerEntities.Add(Table);
            Waiter = new User { Name = "Anna", IsEmployee = true };
            Services.ServerEntities.Add(Waiter);

            // Report printer, default cash register and document section are chosen in config by
            // id.
            Services.Config.ReportPrinterId = ReportPrinter.Id;
            Services.Config.DefaultCashRegisterId = CashRegister.Id;
            Services.Config.DocumentSectionId = Hall.Id;
            Services.Config.CorporatedProperties.CompanyName = "Velvo";
            Services.Config.CorporatedProperties.CurrencyName = "RUB";
        }

        public ServiceFactory Services { get; }

        public PrintingAgentDevice BillPrinter { get; }
        public PrintingAgentDevice DocumentPrinter { get; }
        public PrintingAgentDevice LabelPrinter { get; }
        public PrintingAgentDevice KitchenPrinter { get; }
        public PrintingAgentDevice BarPrinter { get; }
        public PrintingAgentDevice ReportPrinter { get; }
        public CashRegister CashRegister { get; }

        public RestaurantSection Hall { get; }
        public RestaurantSection Kitchen { get; }
        public RestaurantSection Bar { get; }
        public RestaurantSection Terrace { get; }
        public RestaurantTable Table { get; }
        public User Waiter { get; }

        public IPrintManager PrintManager
        {
            // Resolved on each get, from whatever container RuntimeProxyContainer holds at that
            // time.
            get { return RuntimeProxyContainer.Services.GetRequiredService<IPrintManager>(); }
        }

        public Product AddProduct(string name, decimal price, RestaurantSection cookingPlace = null, string num = null)
        {
            var product = new Product { Name = name, Price = price, CookingPlaceId = cookingPlace?.Id, Num = num };
            Services.ServerEntities.Add(product);
            return product;
        }

        /// <summary>
        /// A new order at the hall's table, with a number no other test uses.
        /// </summary>
        public OrderBuilder NewOrder()
        {
            // Interlocked keeps numbers unique even when orders are made from several threads at
            // once.
            return new OrderBuilder { Number = Interlocked.Increment(ref orderNumber), Waiter = Waiter, Table = Table };
        }

        /// <summary>
        /// What the device's port has received once it holds the text; fails after five seconds.
        /// </summary>
        public static string WaitFor(AgentDevice device, string text)
        {
            return WaitFor(device, content => content.Contains(text), "\"" + text + "\"");
        }

        public static string WaitFor(AgentDevice device, Func<string, bool> received, string what)
        {
            // Kept outside the loop so the failure message shows the last content read.
            var content = string.Empty;
            // Polls every 20 ms until the predicate holds or 5 s pass; each poll rereads the whole
            // file, so the predicate sees all the port has received, earlier tests' output
            // included.
            for (var deadline = DateTime.Now.AddSeconds(5); DateTime.Now < deadline; Thread.Sleep(20))
            {
                content = Read(device);
                if (received(content))
                    return content;
            }
            throw new Xunit.Sdk.XunitException("Port " + device.Name + " did not receive " + what + "; it holds:\n" + content);
        }

        public static string Read(AgentDevice device)
        {
            try
            {
                // A port not yet written reads as empty rather than failing.
                return File.Exists(device.Port) ? File.ReadAllText(device.Port) : string.Empty;
            }
            catch (IOException)
            {
                return string.Empty;
            }
        }

        public void Dispose()
        {
            // Deletes the folder with every port file in it.
            Directory.Delete(folder, true);
        }

        private PrintingAgentDevice AddPrinter(string name)
        {
            // Every printer gets a 40-character tape and a port file named after it.
            var printer = new PrintingAgentDevice { Name = name, Port = Path.Combine(folder, name), TapeWidth = 40 };
            Services.ServerEntities.Add(printer);
            return printer;
        }

        private RestaurantSection AddSection(RestaurantSection section)
        {
            Services.ServerEntities.Add(section);
            return section;
        }
    }
}
