/*
 * Drives the print manager of a shared Terminal fixture and reads what each printer's port file
 * received, checking that kitchen, bill, sticker, price-ticket, prepay, report and cash-memo
 * documents reach the device the sections and config choose, and that bad arguments and a section
 * without a printer fail. Because the fixture and its port files are shared by all tests in the
 * collection, every test uses its own product names and new order numbers, and waits for text that
 * only it prints.
 */
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.CashServer.Services.Print;
using Brarovo.CashServer.Services.TimeManagement.TimeManagementMembersAttendance;
using Brarovo.Framework.Common.Currency;
using Brarovo.Framework.Common.DependencyInjection;
using Brarovo.Front.Common.Ui.Core;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Model;
using Microsoft.Extensions.DependencyInjection;
using Xunit;

namespace velvoBex.Net.Tests.Printing
{
    /// <summary>
    /// Joins the collection whose one Terminal instance xUnit creates once and passes to each test
    /// class constructor in it.
    /// </summary>
    [Collection(TerminalCollection.Name)]
    public class PrintManagerTests
    {
        private readonly Terminal terminal;

        public PrintManagerTests(Terminal terminal)
        {
            this.terminal = terminal;
        }

        [Fact]
        public void KitchenServiceChequeGoesToTheDishPrinterOfEachCookingPlace()
        {
            // Borscht is cooked in the kitchen and kvass at the bar, so each must reach only its
            // own section's dish printer.
            var soup = new CookingOrderItemBuilder(terminal.AddProduct("Borscht", 300, terminal.Kitchen), 2);
            var drink = new CookingOrderItemBuilder(terminal.AddProduct("Kvass", 100, terminal.Bar), 1);
            var order = terminal.NewOrder();
            order.Items.AddRange(new[] { soup, drink });

            terminal.PrintManager.PrintFirstServiceCheque(order, new[] { soup, drink }, terminal.Waiter, new PrinterCounter());

            var kitchen = Terminal.WaitFor(terminal.KitchenPrinter, "Borscht");
            var bar = Terminal.WaitFor(terminal.BarPrinter, "Kvass");
            Assert.Contains(order.Number.ToString(), kitchen);
            Assert.DoesNotContain("Kvass", kitchen);
            Assert.DoesNotContain("Borscht", bar);
        }

        [Fact]
        public void GuestBillIsPrintedOnTheTableSectionsBillPrinterAndGivenAsText()
        {
            var steak = new CookingOrderItemBuilder(terminal.AddProduct("Ribeye", 1250, terminal.Kitchen), 2);
            steak.AddModifier(terminal.AddProduct("Pepper sauce", 50), 1);
            var order = terminal.NewOrder();
            order.Items.Add(steak);
            IPrintManagerForApi printManager = terminal.PrintManager;

            // The table is in the hall, so the bill goes to the hall's bill printer; the text is
            // also asked for at 32 characters, so every line must fit 32.
            printManager.PrintBill(order, terminal.Waiter, reprintBill: false, allowTerminalOverride: true);
            var text = printManager.GetBillChequeText(order, terminal.Waiter, 32);

            Assert.Contains("Pepper sauce", Terminal.WaitFor(terminal.BillPrinter, "Ribeye"));
            var lines = text.Split(Environment.NewLine);
            Assert.All(lines, line => Assert.True(line.Length <= 32, line));
            // Two ribeyes at 1250 make 2500; with the pepper sauce modifier at 50 the total is
            // 2550.
            Assert.Contains(lines, line => line.Contains("Ribeye") && line.Contains("2500"));
            Assert.Contains(lines, line => line.Contains("2550"));
        }

        [Fact]
        public void DeliveryStickersGoOnePerProductToTheLabelPrinterOfItsCookingPlace()
        {
            // A delivery order with its own address; both products cook in the kitchen, whose
            // sticker printer is the label printer.
            var order = new DeliveryOrderBuilder { Number = 9001 };
            order.Delivery.Address = "Lenina 5";
            var pizza = new CookingOrderItemBuilder(terminal.AddProduct("Margherita", 500, terminal.Kitchen), 1);
            var pie = new CookingOrderItemBuilder(terminal.AddProduct("Cherry pie", 200, terminal.Kitchen), 1);
            order.Items.AddRange(new[] { pizza, pie });

            terminal.PrintManager.PrintDeliveryStickers(order, null, new[] { pizza, pie });

            var labels = Terminal.WaitFor(terminal.LabelPrinter, "Cherry pie");
            Assert.Contains("Margherita", labels);
            Assert.Contains("Lenina 5", labels);
        }

        [Fact]
        public void PriceTicketOfAWeighedAmountCarriesItsWeightBarcode()
        {
            var cheese = terminal.AddProduct("Gouda", 900, num: "123");

            // The cheese has no cooking place; the ticket is looked for on the document printer of
            // the hall, the configured document section.
            terminal.PrintManager.PrintPriceTicket(cheese, 1.5m);

            // 21, article 00123, 1500 grams, check digit 9.
            Assert.Contains("Gouda", Terminal.WaitFor(terminal.DocumentPrinter, "2100123015009"));
        }

        [Fact]
        public void PrepayChequeIsPrintedOnTheCashRegister()
        {
            var order = terminal.NewOrder();
            var card = new PaymentType { Name = "Visa card" };

            // One card payment of 750 in roubles; the cheque is read back from the cash register's
            // port.
            terminal.PrintManager.PrintPrepayCheque(terminal.Waiter, terminal.CashRegister, order,
                new[] { (750m, (IPaymentType)card, new CurrencyInfo("RUB"), (string)null) });

            var register = Terminal.WaitFor(terminal.CashRegister, "Visa card");
            Assert.Contains("750", register);
        }

        [Fact]
        public void ClosedOrdersReportAndAttendanceReportGoToTheReportPrinter()
        {
            // The closed-orders report goes to the printer set as report printer in config.
            terminal.PrintManager.PrintClosedOrdersReport(new[] {
                new ClosedOrderInfoModel { Number = 4711, CloseTime = DateTime.Now, TableNumber = 7, Sum = 990, WaiterName = "Boris" }
            });
            Assert.Contains("4711", Terminal.WaitFor(terminal.ReportPrinter, "Boris"));

            var cook = new User { Name = "Olga", IsEmployee = true };
            var day = DateTime.Today;
            var attendances = new OperationalDayWizardModel();
            // Olga's one attendance runs from 9:00 to 17:00, so the report should show 8:00
            // worked.
            attendances.SetData(new AttendancesTimeIntervalModel(day, day.AddDays(1)), new[] { cook },
                new[] { new Attendance { UserId = cook.Id, Begin = day.AddHours(9), End = day.AddHours(17) } }, new ScheduleItem[0]);

            terminal.PrintManager.PrintMarkupAsReport(terminal.PrintManager.GetEmployeeAttendanceReportMarkup(attendances));
            Assert.Contains("8:00", Terminal.WaitFor(terminal.ReportPrinter, "Olga"));
        }

        [Fact]
        public void CashMemoIsPrintedAsManyTimesAsAskedAndNotAtAllForZero()
        {
            // The cash register's port also holds the prepay cheque, so the memos are counted by
            // the product name Olivier, which only this test uses.
            var session = new CafeSession { Number = 3, CashRegisterId = terminal.CashRegister.Id };
            var none = terminal.NewOrder();
            var twice = terminal.NewOrder();
            twice.Items.Add(new CookingOrderItemBuilder(terminal.AddProduct("Olivier", 350, terminal.Kitchen), 1));

            // Count 0 prints nothing, 2 prints the memo twice and -1 throws.
            terminal.PrintManager.PrintCashMemo(none, session, 0);
            terminal.PrintManager.PrintCashMemo(twice, session, 2);
            Assert.Throws<ArgumentOutOfRangeException>(() => terminal.PrintManager.PrintCashMemo(twice, session, -1));

            // Waits until two copies have arrived, then checks that there are no more.
            var register = Terminal.WaitFor(terminal.CashRegister, content => CountOf("Olivier", content) >= 2, "two cash memos");
            Assert.Equal(2, CountOf("Olivier", register));
            Assert.DoesNotContain("#" + none.Number, register);
        }

        [Fact]
        public async Task SectionWithoutThePrinterGivesAFailedResultThatTheUserIsToldOfWithTheOrderNumber()
        {
            // The terrace section has no printer at all.
            var salad = new CookingOrderItemBuilder(terminal.AddProduct("Caesar", 400, terminal.Terrace), 1);
            var order = terminal.NewOrder();
            order.Items.Add(salad);
            string told = null;
            var toldEvent = new ManualResetEventSlim();
            var userInteraction = RuntimeProxyContainer.Services.GetRequiredService<IUserInteractionService>();

            // The error reaches the user through the interaction service's Errors stream; the
            // subscription ends with the using block, and only a message naming the terrace is
            // kept.
            using (userInteraction.Errors.Subscribe(message =>
            {
                if (message.Contains("Terrace"))
                {
                    told = message;
                    toldEvent.Set();
                }
            }))
            {
                terminal.PrintManager.PrintFirstServiceCheque(order, new[] { salad }, terminal.Waiter, new PrinterCounter());
                Assert.True(toldEvent.Wait(TimeSpan.FromSeconds(5)));
            }
            Assert.Contains(order.Number.ToString(), told);
            // Printing straight to the terrace gives one result, and it reports failure.
            Assert.False((await terminal.PrintManager.PrintDishDirect(terminal.Terrace, new Brarovo.Framework.Common.Print.Tags.Xml.Doc())).Single().Success);
        }

        [Theory]
        [InlineData(1)]
        [InlineData(21)]
        public void CourseServeChequeTakesCoursesFromTwoToTwenty(int course)
        {
            var order = terminal.NewOrder();
            Assert.Throws<ArgumentOutOfRangeException>(() =>
                terminal.PrintManager.PrintAllCourseServeCheque(order, new ICookingOrderItemBuilder[0], course, terminal.Waiter, new PrinterCounter()));
        }

        [Fact]
        public void KitchenChequesRefuseAnEmptyProductList()
        {
            var order = terminal.NewOrder();
            var counter = new PrinterCounter();
            // Each of the three kitchen cheques throws exactly ArgumentException on an empty
            // product list.
            Assert.Throws<ArgumentException>(() => terminal.PrintManager.PrintFirstServiceCheque(order, new ICookingOrderItemBuilder[0], terminal.Waiter, counter));
            Assert.Throws<ArgumentException>(() => terminal.PrintManager.PrintProductsDeletedServiceCheque(order, new ICookingOrderItemBuilder[0], "spilt", counter));
            Assert.Throws<ArgumentException>(() => terminal.PrintManager.PrintFirstBanquetServiceCheque(order, new ICookingOrderItemBuilder[0], counter));
        }

        /// <summary>
        /// Counts non-overlapping occurrences from how much shorter the content gets without them:
        /// two "Olivier" (7 characters) remove 14, and 14 / 7 = 2.
        /// </summary>
        private static int CountOf(string text, string content)
        {
            return (content.Length - content.Replace(text, string.Empty).Length) / text.Length;
        }
    }
}
