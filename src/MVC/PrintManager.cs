/*
 * Routes every front-end print request to the shared agent print manager, imported here as
 * PrintManagerBase. It covers bills, kitchen service cheques, stickers, cash memos, price tickets,
 * reports and VAT invoices. Most public methods first check their arguments. They then build a
 * PrintItem or XElement through ChequeTemplates or ReportTemplates and pass its section and
 * document root to a PrintManagerBase call. Each resulting task gets
 * ContinueWithStandardPrintContinuation, sometimes with PrintHeleprData carrying the order number.
 * Sticker and price-ticket methods try a custom Stimulsoft template first and fall back to
 * ChequeTemplates markup when there is no template or it yields nothing printable.
 */
#pragma warning disable 1591

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Threading.Tasks;
using System.Xml.Linq;
using log4net;
using Brarovo.CashServer.Agent.Print;
using Brarovo.CashServer.Configs;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Reports;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Deliveries;
using Brarovo.CashServer.Services.Data.Kitchen;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Data.PastOrders;
using Brarovo.CashServer.Services.Data.ReportSettings;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.CashServer.Services.Extensions;
using Brarovo.CashServer.Services.Helpers;
using Brarovo.CashServer.Services.Print;
using Brarovo.CashServer.Services.TimeManagement.TimeManagementMembersAttendance;
using Brarovo.Common.Interfaces;
using Brarovo.Data;
using Brarovo.Front.Common.Ui.Core;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Main;
using Brarovo.Front.Main.Features.Common.CustomBillChequeProcessing;
using Brarovo.Front.Main.MVC;
using Brarovo.Front.Main.Notifications;
using Brarovo.Front.Main.Reports;
using Brarovo.Front.Main.Utils;
using Brarovo.Front.Views;
using Brarovo.Front.Views.Cheques;
using Brarovo.Front.Views.Cheques.Reports;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Barcodes;
using Brarovo.Framework.Common.Currency;
using Brarovo.Framework.Common.Extensions;
using Brarovo.Framework.Common.Print.Tags;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Framework.Common.Print.VirtualTape;
using Brarovo.Framework.Common.Print.VirtualTape.Fonts;
using Brarovo.Front.Localization.Resources;
using PrintManagerBase = Brarovo.CashServer.Agent.Print.PrintManager;

namespace Brarovo.Front.Main.MVC {
    public sealed class PrintManager : IPrintManager, IPrintManagerForApi, IPrintManagerBase {
        #region Interface implementation

        /// <summary>
        /// Delegates template setup to ReportTemplates. It is exposed here so callers of the print
        /// manager can start report initialization without referencing ReportTemplates themselves.
        /// </summary>
        public void InitStimulsoftReports() {
            ReportTemplates.InitStimulSoftReports();
        }

        /// <summary>
        /// The cash-register print is started and not awaited, so a failure there does not stop the
        /// printer bill. The print-item factory is created on the calling thread, but it is only
        /// invoked inside the started task, which builds the document away from the caller.
        /// </summary>
        void IPrintManagerForApi.PrintBill(IBaseOrder order, IUser currentUser, bool reprintBill, bool allowTerminalOverride) {
            ServiceFactory.Instance.CashRegister.PrintBillOnCashRegisterAsync(order, currentUser, reprintBill);

            var printItemFactory = ChequeTemplates.GetBillChequePrintItemFactory(order, currentUser);
            Task.Factory.StartNew(() => PrintBill(printItemFactory, allowTerminalOverride, order)).
                            RethrowExceptionToUiThread();
        }

        /// <summary>
        /// Runs on the task started by the API PrintBill and by PrintAdditionalServiceCheque. It
        /// invokes the factory, prints the result as a preliminary bill on the item's section, and
        /// tags the standard continuation with the order number.
        /// </summary>
        private static void PrintBill(Func<PrintItem> printItemFactory, bool allowTerminalOverride, IBaseOrder order) {
            var printItem = printItemFactory();
            var helperData = new PrintHeleprData { OrderNumber = order.Number };
            PrintManagerBase.PrintBill(printItem.RestaurantSection, printItem.DocumentRoot, isPreliminary: true, allowTerminalOverride: allowTerminalOverride).ContinueWithStandardPrintContinuation(helperData);
        }

        /// <summary>
        /// Prints a table-change service cheque only when the cafe setup flag is on and the order
        /// still has cooking items that were printed and not deleted. Otherwise it returns
        /// silently. Only those printed, non-deleted items are passed to the template.
        /// </summary>
        public void PrintTableChangeCheque(IBaseOrder order, ITable tableFrom, IPrinterCounter printerCounter) {
            if(order == null)
                throw new ArgumentNullException("order");
            if(tableFrom == null)
                throw new ArgumentNullException("tableFrom");
            if(printerCounter == null)
                throw new ArgumentNullException("printerCounter");

            if(!ServiceFactory.Instance.Config.CafeSetup.Instance.ShouldPrintServiceChequeOnOrderChangeTableOrItems)
                return;

            // Items never sent to the kitchen or already deleted are left out, because the kitchen
            // has no cheque to correct for them.
            var printedItems = order.Items.OfType<ICookingOrderItemBuilder>().Where(item => item.Printed() && !item.IsDeleted()).ToList();
            if(printedItems.IsEmpty())
                return;
            var printItems = ChequeTemplates.GetTableChangeServiceChequePrintItems(order, printedItems, printerCounter, tableFrom);
            PrintCheque(printItems);
        }

        /// <summary>
        /// The move cheque is printed only when the target order holds printed, non-deleted cooking
        /// items. After that, the source order's remaining printed items are reprinted as a repeat
        /// service cheque, using the source order's waiter as the user and the source counter.
        /// </summary>
        public void PrintProductsMoveCheque(IBaseOrder orderFrom, IBaseOrder orderTo, IPrinterCounter printerCounterFrom,
            IPrinterCounter printerCounterTo) {
            if(orderFrom == null)
                throw new ArgumentNullException("orderFrom");
            if(orderTo == null)
                throw new ArgumentNullException("orderTo");
            if(printerCounterFrom == null)
                throw new ArgumentNullException("printerCounterFrom");
            if(printerCounterTo == null)
                throw new ArgumentNullException("printerCounterTo");

            if(!ServiceFactory.Instance.Config.CafeSetup.Instance.ShouldPrintServiceChequeOnOrderChangeTableOrItems)
                return;

            // Returns before anything is printed, including the source-order repeat cheque, when
            // nothing printed has arrived in the target order.
            if(orderTo.Items.OfType<ICookingOrderItemBuilder>().Where(item => item.Printed() && !item.IsDeleted()).ToList().IsEmpty())
                return;

            {
                var printItems = ChequeTemplates.GetProductsMoveServiceChequePrintItems(orderFrom, orderTo, printerCounterTo);
                PrintCheque(printItems);
            }

            // Runs after the move cheque, so the repeat cheque shows what is left in the source
            // order once the move is done.
            var printedItemsOrderFrom = orderFrom.Items.OfType<ICookingOrderItemBuilder>().Where(item => item.Printed() && !item.IsDeleted()).ToList();
            if(printedItemsOrderFrom.Any()) {
                PrintRepeatServiceCheque(orderFrom, printedItemsOrderFrom, orderFrom.Waiter, printerCounterFrom);
            }
        }

        /// <summary>
        /// Unlike PrintProductsMoveCheque, this method does not check the cafe setup flag or which
        /// items were printed. It always prints the move cheque for the whole order, against a
        /// single counter.
        /// </summary>
        public void PrintOrderMoveCheque(IBaseOrderBuilder orderFrom, IBaseOrderBuilder orderTo, IPrinterCounter printerCounter) {
            if(orderFrom == null)
                throw new ArgumentNullException("orderFrom");
            if(orderTo == null)
                throw new ArgumentNullException("orderTo");
            if(printerCounter == null)
                throw new ArgumentNullException("printerCounter");

            var printItems = ChequeTemplates.GetProductsMoveServiceChequePrintItems(orderFrom, orderTo, printerCounter);
            PrintCheque(printItems);
        }

        /// <summary>
        /// Reuses the bill pipeline with a product subset passed to the bill factory. It always
        /// allows terminal override.
        /// </summary>
        public void PrintAdditionalServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItem> products, IUser currentUser) {
            var printItemFactory = ChequeTemplates.GetBillChequePrintItemFactory(order, currentUser, products);
            Task.Factory.StartNew(() => PrintBill(printItemFactory, true, order)).
                RethrowExceptionToUiThread();
        }

        /// <summary>
        /// Returns true for anything that is not a PrintingAgentDevice, and for printing devices
        /// whose driver is not a PortWriterDriver. Only port-writer printers are actually queried.
        /// That query blocks on .Result until the agent answers.
        /// </summary>
        public bool ReadyForPrinting(IAgentDevice printer) {
            var asPrintingDevice = printer as PrintingAgentDevice;
            return asPrintingDevice == null || !(asPrintingDevice.Driver is PortWriterDriver) || PrintManagerBase.ReadyForPrinting(asPrintingDevice).Result.Success;
        }

        /// <summary>
        /// Prints the service cheque with isRepeatPrint false; PrintRepeatServiceCheque below
        /// passes true and is otherwise identical.
        /// </summary>
        public void PrintFirstServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItemBuilder> products, IUser currentUser, IPrinterCounter printerCounter) {
            PrintServiceCheque(order, products, false, currentUser, printerCounter);
        }

        public void PrintRepeatServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItemBuilder> products, IUser currentUser, IPrinterCounter printerCounter) {
            PrintServiceCheque(order, products, true, currentUser, printerCounter);
        }

        /// <summary>
        /// Shared by the first and repeat service-cheque methods. An empty product list throws
        /// instead of printing an empty cheque. The order is passed to PrintCheque so each dish
        /// print carries the order number.
        /// </summary>
        private static void PrintServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItemBuilder> products, bool isRepeatPrint, IUser currentUser, IPrinterCounter printerCounter) {
            if(order == null)
                throw new ArgumentNullException("order");
            if(products == null)
                throw new ArgumentNullException("products");

            if(products.Count == 0) {
                throw new ArgumentException("Products collection is empty.");
            }
            var printItems = ChequeTemplates.GetServiceChequePrintItems(order, products, isRepeatPrint, currentUser, printerCounter);
            PrintCheque(printItems, order);
        }

        public void PrintCookingCompletedCheque(IKitchenOrder kitchenOrder, IReadOnlyCollection<KitchenDelayedPrintingItem> cookingItems) {
            if(kitchenOrder == null)
                throw new ArgumentNullException("kitchenOrder");
            if(cookingItems == null)
                throw new ArgumentNullException("cookingItems");

            // The template returns a single PrintItem. AsSequence wraps it so it can go through
            // the same per-item PrintCheque loop.
            var printItems = ChequeTemplates.GetCookingCompleteChequePrintItem(kitchenOrder, cookingItems).AsSequence();
            PrintCheque(printItems);
        }

        /// <summary>
        /// Requires a non-null reason and at least one product. An empty reason string is accepted.
        /// The printer counter is passed through unchecked.
        /// </summary>
        public void PrintProductsDeletedServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItem> products, string deleteReason, IPrinterCounter printerCounter) {
            if(order == null)
                throw new ArgumentNullException("order");
            if(products == null)
                throw new ArgumentNullException("products");
            if(deleteReason == null)
                throw new ArgumentNullException("deleteReason");
            if(products.Count == 0) {
                throw new ArgumentException("Products collection is empty.");
            }
            var printItems = ChequeTemplates.GetDeleteProductsServiceChequePrintItems(order, products, deleteReason, printerCounter);
            PrintCheque(printItems);
        }

        /// <summary>
        /// Mirrors the product-deletion cheque for modifier entries, with the same null, reason and
        /// empty-collection rules.
        /// </summary>
        public void PrintModifiersDeletedServiceCheque(IBaseOrder order, IList<IChoiceBindingEntry> modifiers, string deleteReason, IPrinterCounter printerCounter) {
            if(order == null)
                throw new ArgumentNullException("order");
            if(modifiers == null)
                throw new ArgumentNullException("modifiers");
            if(deleteReason == null)
                throw new ArgumentNullException("deleteReason");
            if(modifiers.Count == 0) {
                throw new ArgumentException("Modifiers collection is empty.");
            }
            var printItems = ChequeTemplates.GetDeleteModifiersServiceChequePrintItems(order, modifiers, deleteReason, printerCounter);
            PrintCheque(printItems);
        }

        /// <summary>
        /// The course must be within 2 to 20 inclusive, so course 1 or 21 throws. courseProducts is
        /// handed to the template without a null check.
        /// </summary>
        public void PrintAllCourseServeCheque(IBaseOrder order, IEnumerable<ICookingOrderItem> courseProducts, int course,
            IUser currentUser, IPrinterCounter printerCounter) {
            if(order == null)
                throw new ArgumentNullException("order");
            if(currentUser == null)
                throw new ArgumentNullException("currentUser");
            if(course < 2 || course > 20) {
                throw new ArgumentOutOfRangeException("course", courseProducts, "Course should be between 2 and " + 20 + ".");
            }
            var printItems = ChequeTemplates.GetWholeCourseServeChequePrintItems(order, courseProducts, course, currentUser, printerCounter);
            PrintCheque(printItems);
        }

        /// <summary>
        /// Both arguments are checked for null, but an empty products sequence is still passed to
        /// the template.
        /// </summary>
        public void PrintProductsServeCheque(IBaseOrder order, IEnumerable<ICookingOrderItem> products, IPrinterCounter printerCounter) {
            if(order == null)
                throw new ArgumentNullException("order");
            if(products == null)
                throw new ArgumentNullException("products");
            var printItems = ChequeTemplates.GetProductsServeChequePrintItems(order, products, printerCounter);
            PrintCheque(printItems);
        }

        /// <summary>
        /// Static helper that prints a custom bill as a receipt on the given cash register. It does
        /// not check its arguments.
        /// </summary>
        public static void PrintHotelCheque(ICashRegister cashRegister, CustomBillChequeBase cheque) {
            var printItem = cheque.GetPrintItem();
            PrintManagerBase.PrintReceiptCheque(cashRegister, printItem.DocumentRoot).ContinueWithStandardPrintContinuation();
        }

        /// <summary>
        /// The anonymous objects are built lazily, and ForEach drives the enumeration. Each
        /// PrintDish call therefore starts in turn as ForEach reaches it, and gets its continuation
        /// straight away. When no order is passed, OrderNumber is null in every helper record.
        /// </summary>
        private static void PrintCheque(IEnumerable<PrintItem> printItems, IBaseOrder order = null) {
            printItems.Select(printItem => new {
                Task = PrintManagerBase.PrintDish(printItem.RestaurantSection, printItem.DocumentRoot),
                HelperData = new PrintHeleprData { OrderNumber = order?.Number }
            }).ForEach(t => t.Task.ContinueWithStandardPrintContinuation(t.HelperData));
        }

        /// <summary>
        /// Prints the banquet service cheque with isRepeatPrint false;
        /// PrintRepeatBanquetServiceCheque below passes true.
        /// </summary>
        public void PrintFirstBanquetServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItem> products, IPrinterCounter printerCounter) {
            PrintBanquetServiceCheque(order, products, false, printerCounter);
        }

        public void PrintRepeatBanquetServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItem> products, IPrinterCounter printerCounter) {
            PrintBanquetServiceCheque(order, products, true, printerCounter);
        }

        /// <summary>
        /// An empty product collection throws, naming the products parameter. The kitchen cheques
        /// go through PrintCheque without the order, so no order number is attached to their
        /// continuations.
        /// </summary>
        private static void PrintBanquetServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItem> products, bool isRepeatPrint, IPrinterCounter printerCounter) {
            if(order == null)
                throw new ArgumentNullException("order");
            if(products.Count == 0) {
                throw new ArgumentException("Products collection is empty", "products");
            }
            var printItems = ChequeTemplates.GetBanquetServiceChequePrintItems(order, products, isRepeatPrint, printerCounter);
            PrintCheque(printItems);
        }

        /// <summary>
        /// Returns the continued task so API callers can await the agent results for a document
        /// sent to a device by id.
        /// </summary>
        public Task<AgentPostResult[]> PrintOnPrintingDevice(Guid printerId, XElement document) {
            return PrintManagerBase.PrintOnPrintingDevice(printerId, document).ContinueWithStandardPrintContinuation();
        }

        /// <summary>
        /// Prints the banquet pre-bill through the bill channel, but with isPreliminary false,
        /// unlike the order bill path.
        /// </summary>
        public void PrintBanquetPreliminaryCheque(IReserve reserve) {
            if(reserve == null)
                throw new ArgumentNullException("reserve");
            var printItem = ChequeTemplates.GetBanquetPreliminaryChequePrintItem(reserve);
            PrintManagerBase.PrintBill(printItem.RestaurantSection, printItem.DocumentRoot, isPreliminary: false, allowTerminalOverride: true)
                .ContinueWithStandardPrintContinuation();
        }

        /// <summary>
        /// The delivery invoice format decides between A4 reports and tape bill print items.
        /// RepeatDeliveryBillNumber is incremented after either branch. Any call that returns
        /// without an exception therefore counts as one more bill print.
        /// </summary>
        public void PrintDeliveryBill(IDeliveryOrder order, ICustomer customer, bool printA4Silent) {
            if(order == null) {
                throw new ArgumentNullException(nameof(order));
            }
            var deliveryInvoiceFormat = ServiceFactory.Instance.Config.DeliverySettings.DeliveryInvoiceFormat;
            // A4 counteragent documents are used only with a known customer whose order passes
            // NeedToPrintContragentInvoiceDocuments. Otherwise the A4 delivery invoice is shown,
            // even when the customer is null.
            if(deliveryInvoiceFormat.ShouldPrintA4DeliveryInvoice()) {
                // Печать А4
                if(customer != null && NeedToPrintContragentInvoiceDocuments(order, customer)) {
                    // Печать А4 документов Торг12 и СчетФактура вместо кассового чека
                    var corporatedProperties = FrontCorporatedProperties.Instance;
                    ReportTemplates.ShowTorg12Report(order, customer, corporatedProperties, printA4Silent);
                    ReportTemplates.ShowInvoiceBillReport(order, customer, corporatedProperties, printA4Silent);
                } else {
                    // Печать А4 кассового чека доставки
                    ReportTemplates.ShowDeliveryInvoiceReport(order, customer, printA4Silent);
                }
            } else {
                // Вывод строк чека посимвольно
                ChequeTemplates.GetDeliveryBillChequePrintItem(order, customer)
                   .Select(printItem => PrintManagerBase.PrintBill(printItem.RestaurantSection, printItem.DocumentRoot, isPreliminary: false, allowTerminalOverride: true))
                   .ForEach(t => t.ContinueWithStandardPrintContinuation());
            }
            // Updated only after the print calls have been issued. An exception thrown while
            // building the documents leaves the counter unchanged.
            order.Delivery.RepeatDeliveryBillNumber++;
        }

        /// <summary>
        /// Prints amount copies of each delivery sticker, so amount 0 or less prints nothing. The
        /// Stimulsoft path receives only the products and modifiers whose cooking place can print
        /// stickers. The fallback path receives the full lists.
        /// </summary>
        public void PrintDeliveryStickers(IDeliveryOrder order, ICustomer customer, IReadOnlyCollection<ICookingOrderItem> productsToPrint, int amount = 1) {
            if(order == null)
                throw new ArgumentNullException(nameof(order));
            if(productsToPrint == null)
                throw new ArgumentNullException(nameof(productsToPrint));

            // Pairs each product with every choice-binding child that is not cooked with the main
            // dish, in Rank order. For example, a pizza with two separately cooked sauces of ranks
            // 2 and 1 yields (pizza, rank 1) and then (pizza, rank 2).
            var modsToPrint = productsToPrint.SelectMany(item => item.WithIncludedChildren().OfType<IChoiceBindingEntry>()
                                .Where(entry => !entry.GetCookWithMainDish())
                                .OrderBy(entry => entry.Rank), (item, mod) => Tuples.Pair(item, mod)).ToArray();

            var stiTemplate = ReportTemplates.GetCustomTemplate(StiReportType.DELIVERY_STICKER);
            var productsToPrintArray = productsToPrint.Where(item => PrintManagerBase.CanPrintSticker(item.CookingPlace)).ToArray();
            // A modifier's sticker printer is chosen by the modifier's own cooking place, and by
            // the parent product's place only when the pair has no modifier.
            var modsToPrintArray = modsToPrint.Where(pair => PrintManagerBase.CanPrintSticker(pair.Second != null ? pair.Second.GetCookingPlace() : pair.First.CookingPlace)).ToArray();

            IEnumerable<PrintItem> printItems;
            // The Stimulsoft route is tried only when a template exists and at least one product
            // or modifier can reach a sticker printer.
            if(stiTemplate != null && (productsToPrintArray.Any() || modsToPrintArray.Any())) {
                var printItemsSti = ReportTemplates.GetDeliveryStickerPrintItems(order,
                    productsToPrintArray,
                    modsToPrintArray,
                    stiTemplate)?.ToList();
                // If the template produced no non-null items, control falls through to the
                // ChequeTemplates stickers rather than printing nothing.
                if(printItemsSti != null && printItemsSti.Any(item => item != null)) {
                    for(var i = 0; i < amount; i++) {
                        printItemsSti.Where(item => item != null)
                            .Select(printItem => PrintManagerBase.PrintSticker(printItem.RestaurantSection, printItem.DocumentRoot,
                                saveToFile: printItem.SaveToFile))
                            .ForEach(t => t.ContinueWithStandardPrintContinuation());
                    }
                    return;
                }
            }

            // Materialized with ToList so the template runs once, while the loop below sends the
            // same items amount times.
            printItems = ChequeTemplates.GetDeliveryStickerPrintItems(order, customer, productsToPrint, modsToPrint).ToList();
            for(var i = 0; i < amount; i++) {
                printItems
                    .Select(printItem => PrintManagerBase.PrintSticker(printItem.RestaurantSection, printItem.DocumentRoot,
                        saveToFile: printItem.SaveToFile))
                    .ForEach(t => t.ContinueWithStandardPrintContinuation());
            }
        }

        /// <summary>
        /// Follows the same Stimulsoft-then-fallback flow as PrintDeliveryStickers, with sticker
        /// number and count passed to both templates. Every sticker is printed with saveToFile
        /// false.
        /// </summary>
        public void PrintDeliveryStickersForRegularOrder(IOrderModel order, IReadOnlyCollection<ICookingOrderItem> productsToPrint, 
            int stickerNumber, int stickerCount, int amount = 1) {
            if(order == null)
                throw new ArgumentNullException(nameof(order));
            if(productsToPrint == null)
                throw new ArgumentNullException(nameof(productsToPrint));


            var modsToPrint = productsToPrint.SelectMany(item => item.WithIncludedChildren().OfType<IChoiceBindingEntry>()
                                .Where(entry => !entry.GetCookWithMainDish())
                                .OrderBy(entry => entry.Rank), (item, mod) => Tuples.Pair(item, mod)).ToArray();

            // This uses the regular-order sticker template, not the delivery one, so the two
            // sticker kinds can be configured separately.
            string stiTemplate = ReportTemplates.GetCustomTemplate(StiReportType.DELIVERY_STICKER_FOR_REGULAR_ORDER);
            var productsToPrintArray = productsToPrint.Where(item => PrintManagerBase.CanPrintSticker(item.CookingPlace)).ToArray();
            var modsToPrintArray = modsToPrint.Where(pair => PrintManagerBase.CanPrintSticker(pair.Second != null ? pair.Second.GetCookingPlace() : pair.First.CookingPlace)).ToArray();

            IEnumerable<Task<AgentPostResult[]>> printItems;
            if(stiTemplate != null && (productsToPrintArray.Any() || modsToPrintArray.Any())) {
                var printItemsSti = ReportTemplates.GetDeliveryStickerForRegularOrderPrintItems(order,
                    productsToPrintArray,
                    modsToPrintArray,
                    stiTemplate,
                    stickerNumber,
                    stickerCount)?.ToList();
                if(printItemsSti != null && printItemsSti.Any(item => item != null)) {
                    for(var i = 0; i < amount; i++) {
                        printItemsSti.Where(item => item != null)
                            .Select(printItem => PrintManagerBase.PrintSticker(printItem.RestaurantSection, printItem.DocumentRoot, saveToFile: false))
                            .ForEach(t => t.ContinueWithStandardPrintContinuation());
                    }
                    return;
                }
            }

            // printItems is a lazy Select. Each pass of the loop below enumerates it again,
            // calling PrintSticker again, and that repetition is what produces amount copies.
            printItems = ChequeTemplates.GetDeliveryStickerForRegularOrderPrintItems(order, productsToPrint, modsToPrint, stickerNumber, stickerCount)
                .Select(printItem => PrintManagerBase.PrintSticker(printItem.RestaurantSection, printItem.DocumentRoot, saveToFile: false));
            for(var i = 0; i < amount; i++) {
                foreach(var item in printItems) {
                    item.ContinueWithStandardPrintContinuation();
                }
            }
        }

        /// <summary>
        /// Prints cooking-complete stickers for one item or one of its modifiers. With a Stimulsoft
        /// template, sticker numbering runs across the whole kitchen order. The optional pair lets
        /// the caller skip First copies and then print Second copies. Without a template, or when
        /// the template yields nothing, the ChequeTemplates stickers are printed and only Second is
        /// used.
        /// </summary>
        public void PrintCookingCompleteStickers(IKitchenOrder kitchenOrder, IKitchenOrderCookingItem item, IKitchenOrderModifierItem modifier, Pair<decimal, decimal>? amountsForSkipAndPrint = null) {
            if(item == null)
                throw new ArgumentNullException("item");
            var stimulsoftTemplate = ReportTemplates.GetCustomTemplate(StiReportType.COOKING_COMPLETE_STICKER);
            if(stimulsoftTemplate != null) {
                // Caches CanPrintSticker per kitchen section, so each section is asked once while
                // the order's entries are filtered.
                var cachedSectionSettings = new Dictionary<IRestaurantSection, bool>();
                var orderEntries = kitchenOrder.Items
                    .Where(i => !i.Deleted)
                    .SelectMany(i => i.WithIncludedSeparateChildren())
                    .Where(kitchenOrderItem => {
                        bool printSticker;
                        if(cachedSectionSettings.TryGetValue(kitchenOrderItem.Kitchen, out printSticker))
                            return printSticker;
                        printSticker = PrintManagerBase.CanPrintSticker(kitchenOrderItem.Kitchen);
                        cachedSectionSettings.Add(kitchenOrderItem.Kitchen, printSticker);
                        return printSticker;
                    })
                    .ToList();
                // The total sticker count covers every entry of the order that can print stickers,
                // not just the target item. A sticker can then show its place in the whole order,
                // such as 4 of 5.
                var stickersCount = orderEntries.Sum(orderEntry => ReportTemplates.GetCopiesCount(orderEntry, null));

                // Each entry is repeated once per copy, and stickers are numbered across the whole
                // flattened sequence. For example, entry A with 2 copies and entry B with 3 give
                // sticker numbers 1 to 5, with copy numbers 1, 2, 1, 2, 3. Only the entries with
                // the modifier's id, or else the item's id, are kept afterwards.
                var printItems = orderEntries.SelectMany(orderItem => Enumerable.Repeat(orderItem, ReportTemplates.GetCopiesCount(orderItem, null))
                                .Select((entry, indexOfCopy) => new { entry, indexOfCopy }))
                            .Select((orderEntryRepeatedInstance, stickerIndex) =>
                                new {
                                    Item = orderEntryRepeatedInstance.entry,
                                    StickerNumber = stickerIndex + 1,
                                    NumberOfCopy = orderEntryRepeatedInstance.indexOfCopy + 1
                                })
                            .Where(entry => entry.Item.Id == (modifier?.Id ?? item.Id))
                            .SkipWhile(entry => {
                                // With no pair given, NumberOfCopy starts at 1 and is never below
                                // 0, so nothing is skipped. With First = 2, copies 1 and 2 are
                                // skipped.
                                if(amountsForSkipAndPrint == null)
                                    return entry.NumberOfCopy < 0;
                                return entry.NumberOfCopy < amountsForSkipAndPrint.Value.First + 1;
                            })
                            .TakeWhile(entry => {
                                // With no pair, every copy is taken. With First = 2 and Second =
                                // 3, copies 3, 4 and 5 are taken, because the limit is
                                // NumberOfCopy < 6.
                                if(amountsForSkipAndPrint == null)
                                    return entry.NumberOfCopy >= 0;
                                return entry.NumberOfCopy < amountsForSkipAndPrint.Value.First + amountsForSkipAndPrint.Value.Second + 1;
                            })
                            .Select(entry => ReportTemplates.GetCookingCompleteStickerPrintItems(kitchenOrder, item, modifier, stimulsoftTemplate, entry.StickerNumber, stickersCount, entry.NumberOfCopy))
                            .Where(printItem => printItem != null)
                            .ToList();
                // An empty result, for example when the skip consumes every copy, falls through to
                // the ChequeTemplates path below.
                if(printItems.Any())
                {
                    printItems
                        .Select(printItem => PrintManagerBase.PrintSticker(printItem.RestaurantSection, printItem.DocumentRoot, saveToFile: printItem.SaveToFile))
                        .ForEach(t => t.ContinueWithStandardPrintContinuation());
                    return;
                }
            }
            // The fallback does not use the skip amount. It only receives the number of copies to
            // print, or null when no pair was given.
            ChequeTemplates.GetCookingCompleteStickerPrintItems(kitchenOrder, item, modifier, amountsForSkipAndPrint?.Second)
                .Select(printItem => PrintManagerBase.PrintSticker(printItem.RestaurantSection, printItem.DocumentRoot, saveToFile: printItem.SaveToFile))
                .ForEach(t => t.ContinueWithStandardPrintContinuation());
        }

        /// <summary>
        /// An A4 delivery invoice format shows the route list as a report. Otherwise it is printed
        /// as a non-preliminary bill on the section chosen by the template item.
        /// </summary>
        public void PrintCourierRouteList(CourierRouteList routeList, IRestaurantSection section) {
            if(routeList == null)
                throw new ArgumentNullException(nameof(routeList));
            if(section == null)
                throw new ArgumentNullException(nameof(section));
            if(ServiceFactory.Instance.Config.DeliverySettings.DeliveryInvoiceFormat.ShouldPrintA4DeliveryInvoice())
                ReportTemplates.ShowCourierRouteListReport(routeList);
            else {
                var printItem = ChequeTemplates.GetCourierRouteListItem(routeList, section);
                PrintManagerBase.PrintBill(printItem.RestaurantSection, printItem.DocumentRoot, isPreliminary: false, allowTerminalOverride: true)
                    .ContinueWithStandardPrintContinuation();
            }
        }

        /// <summary>
        /// Builds the memo from the live order and session, then prints it on the session's cash
        /// register chequesCount times.
        /// </summary>
        public void PrintCashMemo(IBaseOrder baseOrder, ICafeSession cafeSession, int chequesCount) {
            if(baseOrder == null)
                throw new ArgumentNullException(nameof(baseOrder));
            if(cafeSession == null)
                throw new ArgumentNullException(nameof(cafeSession));

            var markup = ChequeTemplates.GetCashMemoChequeMarkup(baseOrder, cafeSession);
            PrintCashMemo(markup, cafeSession.CashRegister, chequesCount);
        }

        /// <summary>
        /// A null device leads to the default cash register in the private overload. One copy is
        /// printed.
        /// </summary>
        public void PrintCashMemo(PastOrderDto order, IAgentDevice agentDevice = null) {
            var markup = GetCashMemoChequeMarkup(order);
            PrintCashMemo(markup, agentDevice, 1);
        }

        public XElement GetCashMemoChequeMarkup(PastOrderDto order) {
            return ChequeTemplates.GetCashMemoChequeMarkup(order);
        }

        /// <summary>
        /// A negative count throws and zero returns at once. Cash registers and printing devices
        /// each get one print per copy. Any other device, including null, falls back to a single
        /// print on the default cash register, whatever chequesCount is.
        /// </summary>
        private static void PrintCashMemo(XElement markup, IAgentDevice agentDevice, int chequesCount) {
            if(markup == null)
                throw new ArgumentNullException(nameof(markup));
            if(chequesCount < 0)
                throw new ArgumentOutOfRangeException(nameof(chequesCount), chequesCount, "Negative value is not valid.");
            if(chequesCount == 0) {
                return;
            }

            var cashRegister = agentDevice as ICashRegister;
            if(cashRegister != null) {
                for(var i = 0; i < chequesCount; ++i) {
                    PrintManagerBase.PrintReceiptCheque(cashRegister, markup).ContinueWithStandardPrintContinuation();
                }
            } else {
                var printingDevice = agentDevice as IPrintingDevice;
                if(printingDevice != null) {
                    for(int i = 0; i < chequesCount; ++i) {
                        PrintManagerBase.PrintOnPrintingDevice(printingDevice.Id, markup).ContinueWithStandardPrintContinuation();
                    }
                } else {
                    PrintManagerBase.PrintReceiptChequeForDefaultCashRegister(markup);
                }
            }
        }

        /// <summary>
        /// Builds the closed-orders list as markup and sends it through the report channel.
        /// </summary>
        public void PrintClosedOrdersReport(IEnumerable<IClosedOrderInfoModel> orders) {
            if(orders == null)
                throw new ArgumentNullException(nameof(orders));
            PrintMarkupAsReport(GetClosedOrdersReportMarkup(orders));
        }

        /// <summary>
        /// The header holds the company and legal names and then a title with the current local
        /// time in dd.MM.yyyy HH:mm. These are followed by the order table.
        /// </summary>
        private static XElement GetClosedOrdersReportMarkup(IEnumerable<IClosedOrderInfoModel> orders) {
            return
                new Doc(
                    new Left(FrontCorporatedProperties.Instance.CompanyName + " - " + FrontCorporatedProperties.Instance.LegalName),
                    new Np(),
                    new Left(
                        $"{CashPageLocalResources.ClosedOrders} {DateTime.Now:dd.MM.yyyy HH:mm}"),
                    new Np(),
                    GetListPartMarkup(orders));
        }

        /// <summary>
        /// The table has two columns, and every order adds eight cells, which makes four rows:
        /// number and close time, fiscal note and table, sum and waiter, then an empty cell and an
        /// Np cell. Because eight is even, each order starts on a fresh row.
        /// </summary>
        private static object GetListPartMarkup(IEnumerable<IClosedOrderInfoModel> orders) {
            return
                new object[] {
                    new Table(new Columns(new Column(AlignAttr.Left), new Column(AlignAttr.Right)),
                        new Cells(
                            orders.SelectMany(order => new[] {
                                new Cell(string.Format(ChequeLocalResources.BillHeaderOrderNumberPattern, order.Number)),
                                new Cell(order.CloseTime.ToString("dd.MM.yyyy HH:mm")),
                                new Cell(order.HasFiscalPayments ? string.Empty : CommonUILocalResources.ChequeNotAvailable),
                                new Cell(GetTableString(order)),
                                new Cell(ChequeLocalResources.ResultSum + " " + order.Sum + CurrencyHelper.GuiCurrencyName),
                                new Cell(order.WaiterName),
                                new Cell(),
                                new Cell(new Np())
                            })))
                };
        }

        /// <summary>
        /// The section name is added only in the table-management routine and only for orders that
        /// are not fast food. All other cases show just the table number.
        /// </summary>
        private static string GetTableString(IClosedOrderInfoModel closedOrder) {
            if(ServiceFactory.Instance.Config.Routine != CashServerRoutine.TableManagement || closedOrder.IsFastFoodOrder) {
                return string.Format(ChequeLocalResources.TableNumberFormat, closedOrder.TableNumber);
            } else {
                return string.Format(ChequeLocalResources.TableAndSectionNumberFormat, closedOrder.TableNumber, closedOrder.SectionName);
            }
        }

        /// <summary>
        /// The report covers the wizard's time interval on the default cash register. It leaves out
        /// open attendances, but includes attendances that cross either end of the period.
        /// Calculate must run before GetMarkup.
        /// </summary>
        public XElement GetEmployeeAttendanceReportMarkup(IOperationalDayWizardModel employeesAttendances) {
            var report = new EmployeeAttendanceReport(employeesAttendances) {
                CashRegister = ServiceFactory.Instance.LocalDevices.DefaultCashRegister,
                Settings = new EmployeeAttendanceReportSettings {
                    DateBegin = employeesAttendances.TimeInterval.Begin,
                    DateEnd = employeesAttendances.TimeInterval.End,
                    IncludeOpenAttendances = false,
                    IncludeAttendancesOpenedBeforePeriodBegin = true,
                    IncludeAttendancesClosedAfterPeriodEnd = true
                }
            };
            report.Calculate();
            return report.GetMarkup();
        }

        public void PrintCashDrawersReport(ICafeSession cafeSession) {
            if(cafeSession == null)
                throw new ArgumentNullException(nameof(cafeSession));

            // The report object is calculated before its markup is read and printed.
            var report = ServiceFactory.Instance.Reports.GetCashDrawersReportMarkup(cafeSession);
            report.Calculate();
            PrintMarkupAsReport(report.GetMarkup());
        }

        /// <summary>
        /// Does not return the task; callers that need the result use the continuation or
        /// synchronous variants below.
        /// </summary>
        public void PrintMarkupAsReport(XElement document) {
            PrintManagerBase.PrintReport(document).ContinueWithStandardPrintContinuation();
        }

        /// <summary>
        /// The standard continuation and the caller's continuation are attached separately to the
        /// same print task. The caller's continuation therefore receives the raw agent task and
        /// does not wait for the standard handling.
        /// </summary>
        public void PrintMarkupAsReportWithContinuation(XElement document, Action<Task<AgentPostResult[]>> continuation) {
            var task = PrintManagerBase.PrintReport(document);
            task.ContinueWithStandardPrintContinuation();
            task.ContinueWith(continuation);
        }

        /// <summary>
        /// Blocks the calling thread on .Result until the agent returns, and no standard
        /// continuation is attached.
        /// </summary>
        public AgentPostResult[] PrintReport(XElement document) {
            return PrintManagerBase.PrintReport(document).Result;
        }

        public XElement FormatDocumentOnPrintingDevice(Guid printingDeviceId, XElement documentMarkup) {
            return PrintManagerBase.FormatDocumentOnPrintingDevice(printingDeviceId, documentMarkup);
        }

        /// <summary>
        /// A non-whole amount or a balance-sold product gets a weight barcode. Any other amount
        /// gets a piece barcode with the amount cast to int. For example, 1.5 gives a weight code
        /// and 3 gives a piece code for 3. Products not valid for barcodes get no barcode
        /// information at all.
        /// </summary>
        public void PrintPriceTicket(IProduct product, decimal amount) {
            if(product == null)
                throw new ArgumentNullException("product");

            var isFractionalAmount = amount != Math.Round(amount);
            var barcode = product.IsValidForBarcode
                              ? (isFractionalAmount || product.UseBalanceForSell)
                                    ? BarcodeExtensions.CreateWeightProductBarcode(product.Num, amount)
                                    : BarcodeExtensions.CreatePieceProductBarcode(product.Num, (int)amount)
                              : null;
            // A generated barcode is passed with GenerateIfNotExist true. When there is none, the
            // tuple itself is null rather than holding a null barcode, so the check in the main
            // overload does not throw here.
            PrintPriceTicket(product, amount, barcode != null ? (barcode, true) : new (BarcodeEan13, bool)?());
        }

        public void PrintPriceTicket(IProduct product, BarcodeContainer container) {
            if(product == null)
                throw new ArgumentNullException("product");
            if(container == null)
                throw new ArgumentNullException("container");

            // A container barcode that is not valid EAN-13 is dropped, and the ticket is printed
            // without barcode information.
            var barcode = BarcodeEan13.IsValid(container.Barcode) ? new BarcodeEan13(container.Barcode) : null;
            PrintPriceTicket(product, container.Container.Amount, barcode != null ? (barcode, false) : new (BarcodeEan13, bool)?());
        }

        /// <summary>
        /// Prints a price ticket through the Stimulsoft sticker template when one exists and the
        /// local document section can print stickers. Otherwise, or when the template returns no
        /// item, it sends ChequeTemplates markup to the barcode document printer.
        /// </summary>
        public void PrintPriceTicket(IProduct product, decimal amount, (BarcodeEan13 Barcode, bool GenerateIfNotExist)? barcodeInfo) {
            if(product == null) {
                throw new ArgumentNullException(nameof(product));
            }
            // A present tuple with a null barcode is accepted only when generation is not
            // requested.
            if(barcodeInfo.HasValue && barcodeInfo.Value.Barcode == null && barcodeInfo.Value.GenerateIfNotExist) {
                throw new ArgumentOutOfRangeException(nameof(barcodeInfo), "Barcode is null, so it could not be generated automatically.");
            }

            // The local terminal's document point is used first. The fast-food section is used
            // only if that returns null.
            var frontSection = ServiceFactory.Instance.Documents.GetPointOfDocumentCreationForLocalTerminal()
                ?? ServiceFactory.Instance.Orders.TryGetFastFoodSection();
            var reportTemplate = ReportTemplates.GetCustomTemplate(StiReportType.PRICE_TICKET);
            if(reportTemplate != null && PrintManagerBase.CanPrintSticker(frontSection)) {
                var priceTicketItem = ReportTemplates.GetPriceTicketItem(product, amount, barcodeInfo, reportTemplate);
                if(priceTicketItem != null) {
                    PrintManagerBase.PrintSticker(
                            priceTicketItem.RestaurantSection,
                            priceTicketItem.DocumentRoot,
                            priceTicketItem.SaveToFile)
                        .ContinueWithStandardPrintContinuation();
                    return;
                }
            }
            PrintManagerBase.PrintDocumentItemBarcode(ChequeTemplates.GetPriceTicketMarkup(product, amount, barcodeInfo)).ContinueWithStandardPrintContinuation();
        }

        /// <summary>
        /// The prepay cheque is stamped with the current local time and printed as a receipt on the
        /// given cash register.
        /// </summary>
        public void PrintPrepayCheque(IUser cashier, ICashRegister cashRegister, IBaseOrder order, IReadOnlyCollection<(decimal, IPaymentType, CurrencyInfo, string)> prepays) {
            var prepayCheque = ServiceFactory.Instance.CashCheques.GetPrepayCheque(DateTime.Now, cashier, cashRegister, order, prepays);
            PrintReceiptCheque(cashRegister, prepayCheque).ContinueWithStandardPrintContinuation();
        }

        /// <summary>
        /// Mirrors PrintPrepayCheque for returning prepayments.
        /// </summary>
        public void PrintPrepayReturnCheque(IUser cashier, ICashRegister cashRegister, IBaseOrder order, IReadOnlyCollection<(decimal, IPaymentType, CurrencyInfo, string)> prepays) {
            var prepayReturnCheque = ServiceFactory.Instance.CashCheques.GetPrepayReturnCheque(DateTime.Now, cashier, cashRegister, order, prepays);
            PrintReceiptCheque(cashRegister, prepayReturnCheque).ContinueWithStandardPrintContinuation();
        }

        /// <summary>
        /// Turns the stop-list model into report markup and sends it through the report channel.
        /// </summary>
        public void PrintStopListCheque(IStopListEditModel stopListEditModel) {
            var doc = new StopListReport(stopListEditModel).GetMarkup();
            PrintMarkupAsReport(doc);
        }

        /// <summary>
        /// With waitForComplete left false, the base manager decides when the task completes. No
        /// standard continuation is attached, so callers handle the result themselves.
        /// </summary>
        public Task<AgentPostResult[]> PrintReceiptCheque(ICashRegister cashRegister, XElement chequeMarkup, bool waitForComplete = false) {
            return PrintManagerBase.PrintReceiptCheque(cashRegister, chequeMarkup, waitForComplete);
        }

        /// <summary>
        /// Prints reservation table information as a non-preliminary bill on the template's
        /// section.
        /// </summary>
        public void PrintTablesReserveInfo(IReserve reserve) {
            if(reserve == null)
                throw new ArgumentNullException("reserve");
            var printItem = ChequeTemplates.GetTablesReservePrintItem(reserve);
            PrintManagerBase.PrintBill(printItem.RestaurantSection, printItem.DocumentRoot, isPreliminary: false, allowTerminalOverride: true)
                .ContinueWithStandardPrintContinuation();
        }

        /// <summary>
        /// When requisites are filled from organization and guest details, only the full VAT report
        /// is shown, and isPrintRollInvoice is ignored. Otherwise the shortened report is shown,
        /// and the roll invoice is printed on the session's cash register only if requested.
        /// </summary>
        public void PrintVatInvoiceReport(VatInvoiceParameters vatInvoiceParameters, IReadOnlyCollection<AbstractVatInvoiceItem> vatInvoiceItems,
            IReadOnlyDictionary<IPaymentType, decimal> vatPayments, IBaseOrder order, ICafeSession cafeSession, bool isPrintRollInvoice) {
            if(ServiceFactory.Instance.Config.CafeSetup.Instance.InputRequisitesType == InputRequisitesType.FILL_ON_ORGANIZATION_AND_GUEST_DETAILS) {
                ReportTemplates.ShowVatInvoiceReport(vatInvoiceParameters, order);
                return;
            }
            ReportTemplates.ShowVatInvoiceShortenedReport(vatInvoiceParameters, order);

            if(isPrintRollInvoice)
                ChequeTemplates.GetVatInvoicePrintItem(vatInvoiceParameters, vatInvoiceItems, vatPayments, order, cafeSession)
                    .Select(printItem => PrintManagerBase.PrintReceiptCheque(cafeSession.CashRegister, printItem.DocumentRoot))
                    .ForEach(t => t.ContinueWithStandardPrintContinuation());
        }
        /// <summary>
        /// Prints only the roll VAT invoice, as receipt cheques on the session's cash register,
        /// with no report.
        /// </summary>
        public void PrintVatInvoiceCheque(VatInvoiceParameters vatInvoiceParameters, IReadOnlyCollection<AbstractVatInvoiceItem> vatInvoiceItems, IReadOnlyDictionary<IPaymentType, decimal> vatPayments, IBaseOrder order, ICafeSession cafeSession) {
            ChequeTemplates.GetVatInvoicePrintItem(vatInvoiceParameters, vatInvoiceItems, vatPayments, order, cafeSession)
                .Select(printItem => PrintManagerBase.PrintReceiptCheque(cafeSession.CashRegister, printItem.DocumentRoot))
                .ForEach(t => t.ContinueWithStandardPrintContinuation());
        }
        #endregion

        /// <summary>
        /// Renders the bill as plain text rather than printing it. All three font slots share one
        /// font whose width is the tape width, so every style wraps at the same column.
        /// </summary>
        string IPrintManagerForApi.GetBillChequeText(IBaseOrder order, IUser currentUser, int tapeWidth) {
            var printItemFactory = ChequeTemplates.GetBillChequePrintItemFactory(order, currentUser);
            var printItem = printItemFactory();

            var font = new Font {
                Width = tapeWidth
            };
            var fontPack = new FontPack(font, font, font);

            return GetText(printItem.DocumentRoot, fontPack).Join(Environment.NewLine);
        }

        /// <summary>
        /// Lays out the document on a virtual tape with monospace character widths, no hyphenation
        /// and the full tag set. It returns one string per formatted line.
        /// </summary>
        private static IEnumerable<string> GetText(XElement documentRoot, FontPack fontPack) {
            var tape = new Tape(fontPack, CharWidthProviderFactory.Monospace, hyphenation: false);
            tape.Print(documentRoot, TagSets.Full);
            return tape.Format().Elements().Select(line => line.Value);
        }

        /// <summary>
        /// True only when the customer is linked to a counteragent and the order has exactly one
        /// payment. That payment's base type must be a credit type marked for counteragent delivery
        /// and not set to generate its own sales document. A cash payment or a split payment
        /// returns false.
        /// </summary>
        private static bool NeedToPrintContragentInvoiceDocuments(IDeliveryOrder order, ICustomer customer) {
            if(order == null) {
                throw new ArgumentNullException(nameof(order));
            }
            if(customer == null) {
                throw new ArgumentNullException(nameof(customer));
            }
            if(customer.LinkedCounteragent == null)
                {
                return false;
            }
            var payments = order.GetPaymentItems();
            if(payments.Count() != 1) {
                return false;
            }
            var creditPaymentType = payments.Single().BaseType as ICreditPaymentType;
            return creditPaymentType != null && creditPaymentType.UseInDeliveryForCounteragents && !creditPaymentType.IsGenerateSalesDocument;
        }
        /// <summary>
        /// Delegates to the base manager, which determines whether a report printer is configured.
        /// </summary>
        public bool IsReportPrinterSet() {
            return PrintManagerBase.IsReportPrinterSet();
        }

        /// <summary>
        /// Sends the document straight to the section's bill printer as a non-preliminary bill with
        /// terminal override allowed.
        /// </summary>
        public Task<AgentPostResult[]> PrintBillDirect(IRestaurantSection section, XElement document) {
            return PrintManagerBase.PrintBill(section, document, isPreliminary: false, allowTerminalOverride: true).ContinueWithStandardPrintContinuation();
        }

        /// <summary>
        /// Sends the document straight to the section's document printer.
        /// </summary>
        public Task<AgentPostResult[]> PrintDocumentDirect(IRestaurantSection section, XElement document) {
            return PrintManagerBase.PrintDocument(section, document).ContinueWithStandardPrintContinuation();
        }

        /// <summary>
        /// Sends the document straight to the section's dish printer.
        /// </summary>
        public Task<AgentPostResult[]> PrintDishDirect(IRestaurantSection section, XElement document) {
            return PrintManagerBase.PrintDish(section, document).ContinueWithStandardPrintContinuation();
        }

        /// <summary>
        /// A Stimulsoft document throws when the section is null or cannot print stickers, before
        /// anything is sent. Any other document goes to the sticker printer without that check.
        /// </summary>
        public Task<AgentPostResult[]> PrintStickerDirect(IRestaurantSection section, XElement document) {
            if(PrintManagerBase.DocumentIsStiReport(document)) {
                if(!PrintManagerBase.CanPrintSticker(section)) {
                    throw new InvalidOperationException("Can't print Stimulsoft sticker for section '" + section?.Name + "': section not exists, or does not have supported barcode printer.");
                }
                return PrintManagerBase.PrintSticker(section, document).ContinueWithStandardPrintContinuation();
            }
            return PrintManagerBase.PrintSticker(section, document).ContinueWithStandardPrintContinuation();
        }

        /// <summary>
        /// Delegates opening the drawer of the printer with this id to the base manager.
        /// </summary>
        public void OpenCashDrawer(Guid printerId) {
            PrintManagerBase.OpenCashDrawer(printerId);
        }

        /// <summary>
        /// Opens the drawer of the section's bill printer through the base manager.
        /// </summary>
        public void OpenBillPrinterCashDrawer(IRestaurantSection section) {
            PrintManagerBase.OpenBillPrinterCashDrawer(section);
        }
    }
}
