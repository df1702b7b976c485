/*
 * Declares the full printing surface on top of the bill printing it inherits for plugins. Void
 * methods start a print and hand nothing back. Methods returning Task<AgentPostResult[]> let the
 * caller await the device results. The Get...Markup methods build an XElement without printing it,
 * and such markup fits the parameters of PrintMarkupAsReport, PrintReport or PrintReceiptCheque.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using System.Xml.Linq;
using Brarovo.CashServer.Agent.Print;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Deliveries;
using Brarovo.CashServer.Services.Data.Kitchen;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Data.PastOrders;
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.CashServer.Services.Print;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Barcodes;
using Brarovo.Framework.Common.Currency;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// The print service: the program prints kitchen and guest cheques, stickers, receipts and
    /// reports only through it.
    /// </summary>
    public interface IPrintManager : IPrintManagerForApi
    {
        void InitStimulsoftReports();

        /// <summary>
        /// Takes the order together with the table it came from, and a single printer counter.
        /// </summary>
        void PrintTableChangeCheque(IBaseOrder order, ITable tableFrom, IPrinterCounter printerCounter);

        /// <summary>
        /// A products move takes one printer counter per order, whereas the whole-order move below
        /// takes builders and one counter for both.
        /// </summary>
        void PrintProductsMoveCheque(IBaseOrder orderFrom, IBaseOrder orderTo, IPrinterCounter printerCounterFrom, IPrinterCounter printerCounterTo);

        void PrintOrderMoveCheque(IBaseOrderBuilder orderFrom, IBaseOrderBuilder orderTo, IPrinterCounter printerCounter);

        /// <summary>
        /// Additional service takes committed cooking items and no counter; first and repeat
        /// service below take item builders plus a counter.
        /// </summary>
        void PrintAdditionalServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItem> products, IUser currentUser);

        /// <summary>
        /// Gives a yes/no answer for one device, so a caller can check a printer before sending to
        /// it.
        /// </summary>
        bool ReadyForPrinting(IAgentDevice printer);

        void PrintFirstServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItemBuilder> products, IUser currentUser, IPrinterCounter printerCounter);

        void PrintRepeatServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItemBuilder> products, IUser currentUser, IPrinterCounter printerCounter);

        void PrintCookingCompletedCheque(IKitchenOrder kitchenOrder, IReadOnlyCollection<KitchenDelayedPrintingItem> cookingItems);

        /// <summary>
        /// Both deleted-items cheques carry the reason as text; products come read-only, modifiers
        /// as a mutable IList.
        /// </summary>
        void PrintProductsDeletedServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItem> products, string deleteReason, IPrinterCounter printerCounter);

        void PrintModifiersDeletedServiceCheque(IBaseOrder order, IList<IChoiceBindingEntry> modifiers, string deleteReason, IPrinterCounter printerCounter);

        void PrintAllCourseServeCheque(IBaseOrder order, IEnumerable<ICookingOrderItem> courseProducts, int course, IUser currentUser, IPrinterCounter printerCounter);

        void PrintProductsServeCheque(IBaseOrder order, IEnumerable<ICookingOrderItem> products, IPrinterCounter printerCounter);

        void PrintFirstBanquetServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItem> products, IPrinterCounter printerCounter);

        void PrintRepeatBanquetServiceCheque(IBaseOrder order, IReadOnlyCollection<ICookingOrderItem> products, IPrinterCounter printerCounter);

        /// <summary>
        /// Addressed by device id, whereas the Direct methods below are addressed by restaurant
        /// section.
        /// </summary>
        Task<AgentPostResult[]> PrintOnPrintingDevice(Guid printerId, XElement document);

        void PrintBanquetPreliminaryCheque(IReserve reserve);

        void PrintDeliveryBill(IDeliveryOrder order, ICustomer customer, bool printA4Silent);

        /// <summary>
        /// amount defaults to 1; the regular-order variant also takes the sticker's number and the
        /// sticker count.
        /// </summary>
        void PrintDeliveryStickers(IDeliveryOrder order, ICustomer customer, IReadOnlyCollection<ICookingOrderItem> productsToPrint, int amount = 1);

        void PrintDeliveryStickersForRegularOrder(IOrderModel order, IReadOnlyCollection<ICookingOrderItem> productsToPrint, int stickerNumber, int stickerCount, int amount = 1);

        /// <summary>
        /// amountsForSkipAndPrint is optional and null by default.
        /// </summary>
        void PrintCookingCompleteStickers(IKitchenOrder kitchenOrder, IKitchenOrderCookingItem item, IKitchenOrderModifierItem modifier, Pair<decimal, decimal>? amountsForSkipAndPrint = null);

        void PrintCourierRouteList(CourierRouteList routeList, IRestaurantSection section);

        /// <summary>
        /// One overload takes a live order with its session and a cheque count; the other takes a
        /// past order and an optional device, null by default.
        /// </summary>
        void PrintCashMemo(IBaseOrder baseOrder, ICafeSession cafeSession, int chequesCount);

        void PrintCashMemo(PastOrderDto order, IAgentDevice agentDevice = null);

        XElement GetCashMemoChequeMarkup(PastOrderDto order);

        void PrintClosedOrdersReport(IEnumerable<IClosedOrderInfoModel> orders);

        XElement GetEmployeeAttendanceReportMarkup(IOperationalDayWizardModel employeesAttendances);

        void PrintCashDrawersReport(ICafeSession cafeSession);

        void PrintMarkupAsReport(XElement document);

        /// <summary>
        /// Like PrintMarkupAsReport, but hands the print task to the continuation, while
        /// PrintReport returns the results directly.
        /// </summary>
        void PrintMarkupAsReportWithContinuation(XElement document, Action<Task<AgentPostResult[]>> continuation);

        AgentPostResult[] PrintReport(XElement document);

        /// <summary>
        /// Returns markup formatted for the given device instead of printing it.
        /// </summary>
        XElement FormatDocumentOnPrintingDevice(Guid printingDeviceId, XElement documentMarkup);

        void PrintPriceTicket(IProduct product, decimal amount);

        void PrintPriceTicket(IProduct product, BarcodeContainer container);

        /// <summary>
        /// The optional tuple pairs an EAN-13 barcode with a flag for generating one when it does
        /// not exist; the other two overloads take a barcode container or no barcode.
        /// </summary>
        void PrintPriceTicket(IProduct product, decimal amount, (BarcodeEan13 Barcode, bool GenerateIfNotExist)? barcodeInfo);

        /// <summary>
        /// Each prepay is an unnamed tuple of sum, payment type, currency and a string; the return
        /// cheque below takes the same shape.
        /// </summary>
        void PrintPrepayCheque(IUser cashier, ICashRegister cashRegister, IBaseOrder order, IReadOnlyCollection<(decimal, IPaymentType, CurrencyInfo, string)> prepays);

        void PrintPrepayReturnCheque(IUser cashier, ICashRegister cashRegister, IBaseOrder order, IReadOnlyCollection<(decimal, IPaymentType, CurrencyInfo, string)> prepays);

        void PrintStopListCheque(IStopListEditModel stopListEditModel);

        /// <summary>
        /// waitForComplete defaults to false.
        /// </summary>
        Task<AgentPostResult[]> PrintReceiptCheque(ICashRegister cashRegister, XElement chequeMarkup, bool waitForComplete = false);

        void PrintTablesReserveInfo(IReserve reserve);

        /// <summary>
        /// The report form adds isPrintRollInvoice over the cheque form; both take VAT payments
        /// keyed by payment type.
        /// </summary>
        void PrintVatInvoiceReport(VatInvoiceParameters vatInvoiceParameters, IReadOnlyCollection<AbstractVatInvoiceItem> vatInvoiceItems,
            IReadOnlyDictionary<IPaymentType, decimal> vatPayments, IBaseOrder order, ICafeSession cafeSession, bool isPrintRollInvoice);

        void PrintVatInvoiceCheque(VatInvoiceParameters vatInvoiceParameters, IReadOnlyCollection<AbstractVatInvoiceItem> vatInvoiceItems,
            IReadOnlyDictionary<IPaymentType, decimal> vatPayments, IBaseOrder order, ICafeSession cafeSession);

        bool IsReportPrinterSet();

        /// <summary>
        /// The four Direct methods share one signature, a section plus markup, each returning the
        /// device results as a task.
        /// </summary>
        Task<AgentPostResult[]> PrintBillDirect(IRestaurantSection section, XElement document);

        Task<AgentPostResult[]> PrintDocumentDirect(IRestaurantSection section, XElement document);

        Task<AgentPostResult[]> PrintDishDirect(IRestaurantSection section, XElement document);

        Task<AgentPostResult[]> PrintStickerDirect(IRestaurantSection section, XElement document);

        /// <summary>
        /// The drawer opens either by printer id or through the section's bill printer below.
        /// </summary>
        void OpenCashDrawer(Guid printerId);

        void OpenBillPrinterCashDrawer(IRestaurantSection section);
    }
}
