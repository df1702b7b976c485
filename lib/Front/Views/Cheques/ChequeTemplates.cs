/*
 * Builds the print markup of bills, cash memos, price tickets, VAT invoices and reserve slips as
 * Doc trees of centred and left lines, label-value pairs made by Field, rules and tables. Order
 * items are reduced by GetBillLines to name, amount and sum triples, which GetSumLines turns into
 * a three-column table followed by the total, and payments follow as one label-value pair each.
 * Methods that return a PrintItem pair the markup with the section GetBillSection picks from the
 * order's or reserve's table. The date and time patterns and the number formatters are internal,
 * so ReportTemplates fills its report fields with the same texts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Data.PastOrders;
using Brarovo.CashServer.Services.Extensions;
using Brarovo.CashServer.Services.Print;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Barcodes;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Front.Localization.Resources;
using FrontCorporatedProperties = Brarovo.CashServer.Data.FrontCorporatedProperties;
using XmlPair = Brarovo.Framework.Common.Print.Tags.Xml.Pair;

namespace Brarovo.Front.Views.Cheques
{
    /// <summary>
    /// The print markup of the terminal's cheques, bills and stickers, each with the section whose
    /// printer it goes to.
    /// </summary>
    public static partial class ChequeTemplates
    {
        /// <summary>
        /// Day, month and four-digit year, used for invoice dates here and in the report fields.
        /// </summary>
        internal const string DateFormat = "dd.MM.yyyy";

        /// <summary>
        /// The date pattern followed by the 24-hour time, for order, reserve and delivery times.
        /// </summary>
        internal const string TimeFormat = "dd.MM.yyyy HH:mm";

        /// <summary>
        /// With products, the bill lists only them; otherwise the whole order.
        /// </summary>
        public static Func<PrintItem> GetBillChequePrintItemFactory(IBaseOrder order, IUser user, IReadOnlyCollection<ICookingOrderItem> products = null)
        {
            // The markup is made when the factory is called, so the bill shows the order as it is then.
            return () => new PrintItem(GetBillSection(order.Table), new Doc(
                new Center(ChequeLocalResources.BillTitle),
                GetOrderHeader(order.Number, order.Table, order.Waiter?.Name, DateTime.Now),
                Field(ChequeLocalResources.Cashier, user.Name),
                new Line(),
                GetSumLines(GetBillLines(products ?? order.Items))));
        }

        /// <summary>
        /// A live order's cash memo: the company header, the cafe session number, and the order
        /// header stamped with the close time or, while the order is still open, the current time;
        /// then the charged items and each payment under its type's name.
        /// </summary>
        public static XElement GetCashMemoChequeMarkup(IBaseOrder order, ICafeSession cafeSession)
        {
            return new Doc(
                GetCashMemoHeader(),
                Field(ChequeLocalResources.CafeSession, cafeSession.Number.ToString()),
                GetOrderHeader(order.Number, order.Table, order.Waiter?.Name, order.CloseTime ?? DateTime.Now),
                new Line(),
                GetSumLines(GetBillLines(order.Items)),
                GetPaymentLines(order.Payments.Select(payment => (payment.BaseType.Name, payment.Sum))));
        }

        /// <summary>
        /// A past order's cash memo is built from its stored record: names and sums are printed as
        /// stored, not recomputed. No table is passed, so there is no table line, and there is no
        /// session line.
        /// </summary>
        public static XElement GetCashMemoChequeMarkup(PastOrderDto order)
        {
            return new Doc(
                GetCashMemoHeader(),
                GetOrderHeader(order.Number, null, order.WaiterName, order.CloseTime),
                new Line(),
                GetSumLines(order.Items.Select(item => (item.Name, item.Amount, item.Sum))),
                GetPaymentLines(order.Payments.Select(payment => (payment.PaymentTypeName, payment.Sum))));
        }

        /// <summary>
        /// Apart from the optional barcode, the ticket is the product name, its price and the given
        /// amount.
        /// </summary>
        public static XElement GetPriceTicketMarkup(IProduct product, decimal amount, (BarcodeEan13 Barcode, bool GenerateIfNotExist)? barcodeInfo)
        {
            // Null both when no barcode info is passed and when it holds no barcode, so the last
            // line below is null in either case.
            var barcode = barcodeInfo?.Barcode;
            return new Doc(
                new Center(product.Name),
                Field(ChequeLocalResources.Price, FormatSum(product.Price)),
                Field(ChequeLocalResources.Amount, FormatAmount(amount)),
                barcode == null ? null : new Center(barcode.Code));
        }

        /// <summary>
        /// The table puts each invoice item in two rows of three columns: the name, amount and sum,
        /// then the VAT rate text, an empty cell and the VAT sum. An item of 2 for 200.00 with
        /// 33.33 VAT gives "2" and "200.00" in the first row and "33.33" in the second. The totals
        /// are summed over these items, not read from the order.
        /// </summary>
        public static IEnumerable<PrintItem> GetVatInvoicePrintItem(VatInvoiceParameters vatInvoiceParameters, IReadOnlyCollection<AbstractVatInvoiceItem> vatInvoiceItems,
            IReadOnlyDictionary<IPaymentType, decimal> vatPayments, IBaseOrder order, ICafeSession cafeSession)
        {
            // The seller lines come from the shared company properties, the same as on the cash
            // memo.
            var company = FrontCorporatedProperties.Instance;
            return new PrintItem(GetBillSection(order.Table), new Doc(
                new Center(ChequeLocalResources.VatInvoiceTitle),
                new Center(string.Format(ChequeLocalResources.VatInvoiceNumberFormat, vatInvoiceParameters.Number, vatInvoiceParameters.Date.ToString(DateFormat))),
                GetCompanyLines(company),
                Field(ChequeLocalResources.Buyer, vatInvoiceParameters.BuyerName),
                Field(ChequeLocalResources.TaxpayerId, vatInvoiceParameters.BuyerTaxpayerId),
                Field(ChequeLocalResources.Address, vatInvoiceParameters.BuyerAddress),
                new Left(string.Format(ChequeLocalResources.BillHeaderOrderNumberPattern, order.Number)),
                Field(ChequeLocalResources.CafeSession, cafeSession.Number.ToString()),
                new Line(),
                GetTable(3, vatInvoiceItems.SelectMany(item => new[] {
                    item.Name, FormatAmount(item.Amount), FormatSum(item.Sum),
                    string.Format(ChequeLocalResources.VatRateFormat, item.VatPercent), string.Empty, FormatSum(item.VatSum)
                })),
                new Line(),
                Field(ChequeLocalResources.ResultSum, FormatSum(vatInvoiceItems.Sum(item => item.Sum))),
                Field(ChequeLocalResources.VatTotal, FormatSum(vatInvoiceItems.Sum(item => item.VatSum))),
                GetPaymentLines(vatPayments.Select(payment => (payment.Key.Name, payment.Value))))).AsSequence();
        }

        /// <summary>
        /// A reserve may hold several tables; the slip goes to the first table's section, and with
        /// no tables GetBillSection gets null and falls back.
        /// </summary>
        public static PrintItem GetTablesReservePrintItem(IReserve reserve)
        {
            return new PrintItem(GetBillSection(reserve.Tables.FirstOrDefault()), new Doc(
                new Center(ChequeLocalResources.TablesReserveTitle),
                GetReserveLines(reserve)));
        }

        /// <summary>
        /// The banquet's order is billed below the reserve when the reserve has one.
        /// </summary>
        public static PrintItem GetBanquetPreliminaryChequePrintItem(IReserve reserve)
        {
            // The order part is one nested array holding the rule and the sum lines, or null when
            // the reserve has no order.
            return new PrintItem(GetBillSection(reserve.Tables.FirstOrDefault()), new Doc(
                new Center(ChequeLocalResources.BanquetPreliminaryChequeTitle),
                GetReserveLines(reserve),
                reserve.Order == null ? null : new object[] { new Line(), GetSumLines(GetBillLines(reserve.Order.Items)) }));
        }

        /// <summary>
        /// Keeps the items that GetChargedItems yields and maps each to its printed name, amount
        /// and sum. The result is lazy and is read again on every enumeration.
        /// </summary>
        internal static IEnumerable<(string Name, decimal Amount, decimal Sum)> GetBillLines(IEnumerable<IOrderItem> items)
        {
            return items.GetChargedItems().Select(item => (GetLineName(item), item.Amount, item.Sum));
        }

        internal static string GetLineName(IOrderItem item)
        {
            // Choice-binding entries are printed with a plus in front, so a modifier named Cheese
            // prints as "+ Cheese".
            return item is IChoiceBindingEntry ? "+ " + item.Product.Name : item.Product.Name;
        }

        internal static string FormatAmount(decimal amount)
        {
            // Up to three decimals, with trailing zeros dropped: 2 prints as "2", 2.5 as "2.5" and
            // 0.3333 as "0.333", using the current culture's decimal separator.
            return amount.ToString("0.###");
        }

        internal static string FormatSum(decimal sum)
        {
            // Always exactly two decimals: 12.5 prints as "12.50" and 3.456 as "3.46".
            return sum.ToString("0.00");
        }

        /// <summary>
        /// A value that is not set leaves its line out.
        /// </summary>
        internal static XElement Field(string label, string value)
        {
            // Null and empty strings both count as not set; a null then stands in the Doc's
            // content where the pair would be.
            return string.IsNullOrEmpty(value) ? null : new XmlPair(label, value);
        }

        /// <summary>
        /// An order without a table is served in the fast food section, or failing that in this
        /// terminal's document section.
        /// </summary>
        private static IRestaurantSection GetBillSection(ITable table)
        {
            // The table's own section comes first; a null table, or one without a section, falls
            // to the fast food section and then to the local terminal's document section.
            return table?.Section
                ?? ServiceFactory.Instance.Orders.TryGetFastFoodSection()
                ?? ServiceFactory.Instance.Documents.GetPointOfDocumentCreationForLocalTerminal();
        }

        /// <summary>
        /// Yields lazily: the order number line, the table line only when there is a table, then
        /// the waiter and time pairs. The waiter pair is null when no name is given.
        /// </summary>
        private static IEnumerable<XElement> GetOrderHeader(int number, ITable table, string waiterName, DateTime time)
        {
            yield return new Left(string.Format(ChequeLocalResources.BillHeaderOrderNumberPattern, number));
            if (table != null)
                yield return new Left(string.Format(ChequeLocalResources.TableNumberFormat, table.Number));
            yield return Field(ChequeLocalResources.Waiter, waiterName);
            yield return Field(ChequeLocalResources.Time, time.ToString(TimeFormat));
        }

        private static IEnumerable<XElement> GetSumLines(IEnumerable<(string Name, decimal Amount, decimal Sum)> lines)
        {
            // Materialised because the lines are read twice, once for the table and once for the
            // total, and the source may be a lazy query.
            var list = lines.ToList();
            yield return GetTable(3, list.SelectMany(line => new[] { line.Name, FormatAmount(line.Amount), FormatSum(line.Sum) }));
            yield return new Line();
            // The total adds up the line sums as given, not amount times price: lines of 300.00
            // and 80.00 give "380.00", and no lines give "0.00".
            yield return Field(ChequeLocalResources.ResultSum, FormatSum(list.Sum(line => line.Sum)));
        }

        internal static IEnumerable<XElement> GetPaymentLines(IEnumerable<(string Name, decimal Sum)> payments)
        {
            // A formatted sum is never empty, so every payment gets its pair, labelled with its
            // name.
            return payments.Select(payment => Field(payment.Name, FormatSum(payment.Sum)));
        }

        /// <summary>
        /// The first column holds the text, the others the figures, right-aligned.
        /// </summary>
        private static Table GetTable(int columnCount, IEnumerable<string> cells)
        {
            // Cells fill the columns row by row, so every columnCount consecutive strings make one
            // row; the figure columns size to their content.
            return new Table(
                new Columns(Enumerable.Range(0, columnCount)
                    .Select(index => index == 0 ? new Column(AlignAttr.Left) : new Column(AlignAttr.Right, new AutoWidthAttr()))
                    .ToArray()),
                new Cells(cells.Select(text => new Cell(text))));
        }

        private static object[] GetCashMemoHeader()
        {
            // Returned as an object array so the centred title and the sequence of company lines
            // go into a Doc as one argument.
            return new object[] { new Center(ChequeLocalResources.CashMemoTitle), GetCompanyLines(FrontCorporatedProperties.Instance) };
        }

        private static IEnumerable<XElement> GetCompanyLines(FrontCorporatedProperties company)
        {
            // The company name and the legal name each get a centred line only when set; the
            // taxpayer id pair comes last and is null when not set.
            return new[] { company.CompanyName, company.LegalName }
                .Where(name => !string.IsNullOrEmpty(name))
                .Select(name => new Center(name))
                .Append(Field(ChequeLocalResources.TaxpayerId, company.TaxpayerId));
        }

        private static IEnumerable<XElement> GetReserveLines(IReserve reserve)
        {
            // The time and guest count always have text, so only the customer, phone, tables and
            // comment lines can drop out. Tables 3 and 5 join as "3, 5"; a reserve with no tables
            // joins to an empty string and so gets no line.
            return new[] {
                Field(ChequeLocalResources.Customer, reserve.Customer?.Name),
                Field(ChequeLocalResources.Phone, reserve.Customer?.Phone),
                Field(ChequeLocalResources.Time, reserve.EstimatedStartTime.ToString(TimeFormat)),
                Field(ChequeLocalResources.Guests, reserve.GuestsCount.ToString()),
                Field(ChequeLocalResources.Tables, string.Join(", ", reserve.Tables.Select(table => table.Number))),
                Field(ChequeLocalResources.Comment, reserve.Comment)
            };
        }
    }
}
