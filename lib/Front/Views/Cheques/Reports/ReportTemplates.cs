/*
 * Fills named string fields from orders, deliveries, route lists and VAT invoice parameters, and
 * passes them with a template to StiReportRenderer.CreateReport. Stickers and price tickets become
 * PrintItems sent to a kitchen or restaurant section. The A4 reports go through ShowReport, which
 * uses the custom template configured for the report type when there is one and the built-in
 * resource template otherwise. The custom templates are read from the config into a static
 * dictionary once, either by InitStimulSoftReports or lazily on the first lookup. Amounts, sums
 * and dates are formatted by ChequeTemplates, so reports print the same texts as cheques.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using log4net;
using Brarovo.CashServer.Agent.Print;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Deliveries;
using Brarovo.CashServer.Services.Data.Kitchen;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Print;
using Brarovo.CashServer.Services.Extensions;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Barcodes;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Localization.Resources;

namespace Brarovo.Front.Views.Cheques.Reports
{
    /// <summary>
    /// Reports made from Stimulsoft templates: the stickers and price tickets of the custom templates
    /// the settings hold, and the A4 documents. A template names the values it shows as {Field}.
    /// </summary>
    public static class ReportTemplates
    {
        // The counteragent signs both copies and keeps one; the other stays with the restaurant.
        private const int CounteragentDocumentCopies = 2;

        /// <summary>
        /// Null until the first load; after that it is only ever replaced whole, never changed in
        /// place.
        /// </summary>
        private static Dictionary<StiReportType, string> customTemplates;

        private static ILog Log
        {
            // The logger is fetched from the factory on each access rather than held in a field.
            get { return LogFactory.Instance.GetLogger(typeof(ReportTemplates)); }
        }

        public static void InitStimulSoftReports()
        {
            // The configured templates are looked up by type from here on. A blank one is dropped, so
            // its report falls back to the built-in markup instead of printing empty; of two for one
            // type the later is kept.
            var templates = new Dictionary<StiReportType, string>();
            foreach (var entry in ServiceFactory.Instance.Config.StiReportTemplates.Where(entry => !string.IsNullOrWhiteSpace(entry.Template)))
                templates[entry.Type] = entry.Template;
            // Assigned only once the dictionary is complete, so a lookup sees either the old
            // dictionary or the whole new one.
            customTemplates = templates;
            // Lists the types that have a template, or "none".
            Log.Info("Custom report templates: " + (templates.Count == 0 ? "none" : string.Join(", ", templates.Keys)) + ".");
        }

        public static string GetCustomTemplate(StiReportType type)
        {
            // Loads the templates on first use when InitStimulSoftReports has not been called yet.
            if (customTemplates == null)
                InitStimulSoftReports();
            // Null for a type with no non-blank template; ShowReport then uses its built-in one.
            return customTemplates.TryGetValue(type, out var template) ? template : null;
        }

        /// <summary>
        /// One sticker a whole unit of the entry's amount, and at least one, whatever the template.
        /// </summary>
        public static int GetCopiesCount(IKitchenOrderItem entry, string template)
        {
            // The amount is truncated toward zero: 2.7 gives 2 copies, while 0.5 truncates to 0
            // and, like any negative amount, is raised to 1.
            return Math.Max(1, (int)decimal.Truncate(entry.Amount));
        }

        /// <summary>
        /// The ticket goes to this terminal's document section, or failing that the fast food one.
        /// </summary>
        public static PrintItem GetPriceTicketItem(IProduct product, decimal amount, (BarcodeEan13 Barcode, bool GenerateIfNotExist)? barcodeInfo, string template)
        {
            var section = ServiceFactory.Instance.Documents.GetPointOfDocumentCreationForLocalTerminal() ?? ServiceFactory.Instance.Orders.TryGetFastFoodSection();
            // Barcode is null when no barcode info or no barcode is given; the other values always
            // have text.
            return GetStickerItem(section, template, new Dictionary<string, string> {
                ["ProductName"] = product.Name,
                ["Price"] = ChequeTemplates.FormatSum(product.Price),
                ["Amount"] = ChequeTemplates.FormatAmount(amount),
                ["Barcode"] = barcodeInfo?.Barcode?.Code
            });
        }

        public static IEnumerable<PrintItem> GetDeliveryStickerPrintItems(IDeliveryOrder order, IReadOnlyCollection<ICookingOrderItem> productsToPrint,
            IReadOnlyCollection<Pair<ICookingOrderItem, IChoiceBindingEntry>> modsToPrint, string template)
        {
            // One sticker for each entry GetStickerEntries yields, printed in that entry's
            // section. The list is built at once, so the items are created only once however often
            // the result is enumerated.
            return ChequeTemplates.GetStickerEntries(productsToPrint, modsToPrint)
                .Select(entry => GetStickerItem(entry.Section, template, new Dictionary<string, string> {
                    ["OrderNumber"] = order.Number.ToString(),
                    ["Address"] = order.Delivery.Address,
                    ["ProductName"] = entry.Item.Product.Name,
                    ["Amount"] = ChequeTemplates.FormatAmount(entry.Item.Amount),
                    ["Price"] = ChequeTemplates.FormatSum(entry.Item.Product.Price)
                }))
                .ToList();
        }

        /// <summary>
        /// The stickers are numbered on from stickerNumber, out of stickerCount.
        /// </summary>
        public static IEnumerable<PrintItem> GetDeliveryStickerForRegularOrderPrintItems(IOrderModel order, IReadOnlyCollection<ICookingOrderItem> productsToPrint,
            IReadOnlyCollection<Pair<ICookingOrderItem, IChoiceBindingEntry>> modsToPrint, string template, int stickerNumber, int stickerCount)
        {
            // Each sticker's number is stickerNumber plus the entry's position: starting at 4 with
            // three entries gives stickers 4, 5 and 6, all showing the same stickerCount.
            return ChequeTemplates.GetStickerEntries(productsToPrint, modsToPrint)
                .Select((entry, index) => GetStickerItem(entry.Section, template, new Dictionary<string, string> {
                    ["OrderNumber"] = order.Order.Number.ToString(),
                    ["TableNumber"] = order.Order.Table?.Number.ToString(),
                    ["ProductName"] = entry.Item.Product.Name,
                    ["Amount"] = ChequeTemplates.FormatAmount(entry.Item.Amount),
                    ["Price"] = ChequeTemplates.FormatSum(entry.Item.Product.Price),
                    ["StickerNumber"] = (stickerNumber + index).ToString(),
                    ["StickerCount"] = stickerCount.ToString()
                }))
                .ToList();
        }

        /// <summary>
        /// The sticker of the modifier when given, else of the dish, printed in its kitchen.
        /// </summary>
        public static PrintItem GetCookingCompleteStickerPrintItems(IKitchenOrder kitchenOrder, IKitchenOrderCookingItem item, IKitchenOrderModifierItem modifier,
            string template, int stickerNumber, int stickersCount, int numberOfCopy)
        {
            // The cast gives both operands one type; a null modifier selects the dish, and the
            // chosen entry's kitchen is the section the sticker prints in.
            var entry = (IKitchenOrderItem)modifier ?? item;
            return GetStickerItem(entry.Kitchen, template, new Dictionary<string, string> {
                ["OrderNumber"] = kitchenOrder.Number.ToString(),
                ["TableNumber"] = kitchenOrder.Table?.Number.ToString(),
                ["ProductName"] = entry.Product.Name,
                ["Amount"] = ChequeTemplates.FormatAmount(entry.Amount),
                ["StickerNumber"] = stickerNumber.ToString(),
                ["StickerCount"] = stickersCount.ToString(),
                ["CopyNumber"] = numberOfCopy.ToString()
            });
        }

        public static void ShowTorg12Report(IDeliveryOrder order, ICustomer customer, FrontCorporatedProperties corporatedProperties, bool printA4Silent)
        {
            // TORG12 and the invoice bill share the buyer fields and, when printed silently, the
            // two copies.
            ShowReport(StiReportType.TORG12, ReportLocalResources.Torg12Template, GetCounteragentDocumentFields(order, customer, corporatedProperties),
                printA4Silent, CounteragentDocumentCopies);
        }

        public static void ShowInvoiceBillReport(IDeliveryOrder order, ICustomer customer, FrontCorporatedProperties corporatedProperties, bool printA4Silent)
        {
            ShowReport(StiReportType.INVOICE_BILL, ReportLocalResources.InvoiceBillTemplate, GetCounteragentDocumentFields(order, customer, corporatedProperties),
                printA4Silent, CounteragentDocumentCopies);
        }

        public static void ShowDeliveryInvoiceReport(IDeliveryOrder order, ICustomer customer, bool printA4Silent)
        {
            // The customer may be null here, which leaves the name and phone null. None of the
            // added keys is among the seller and order fields, so every field name appears once.
            var fields = GetSellerAndOrderFields(FrontCorporatedProperties.Instance, order).Concat(new Dictionary<string, string> {
                ["CustomerName"] = customer?.Name,
                ["Phone"] = customer?.Phone,
                ["Address"] = order.Delivery.Address,
                ["DeliveryTime"] = order.Delivery.ExpectedTime.ToString(ChequeTemplates.TimeFormat)
            });
            ShowReport(StiReportType.DELIVERY_INVOICE, ReportLocalResources.DeliveryInvoiceTemplate, fields, printA4Silent, 1);
        }

        public static void ShowCourierRouteListReport(CourierRouteList routeList)
        {
            // One line per order in the resource's line format, giving its number, address,
            // expected time and charged sum; Total adds up the same charged sums.
            var orders = routeList.Orders.Select(order => string.Format(ReportLocalResources.RouteListOrderLineFormat, order.Number, order.Delivery.Address,
                order.Delivery.ExpectedTime.ToString(ChequeTemplates.TimeFormat), ChequeTemplates.FormatSum(order.GetChargedSum())));
            var fields = new Dictionary<string, string> {
                ["Courier"] = routeList.Courier.Name,
                ["DepartureTime"] = routeList.DepartureTime.ToString(ChequeTemplates.TimeFormat),
                ["Orders"] = string.Join("\n", orders),
                ["Total"] = ChequeTemplates.FormatSum(routeList.Orders.Sum(order => order.GetChargedSum()))
            };
            // The route list is never printed silently; it always opens in the viewer, and so do
            // both VAT invoices.
            ShowReport(StiReportType.COURIER_ROUTE_LIST, ReportLocalResources.CourierRouteListTemplate, fields, false, 1);
        }

        public static void ShowVatInvoiceReport(VatInvoiceParameters vatInvoiceParameters, IBaseOrder order)
        {
            // The full invoice adds the buyer's name, taxpayer id and address to the seller, order
            // and invoice fields.
            var fields = GetVatInvoiceFields(vatInvoiceParameters, order).Concat(new Dictionary<string, string> {
                ["BuyerName"] = vatInvoiceParameters.BuyerName,
                ["BuyerTaxpayerId"] = vatInvoiceParameters.BuyerTaxpayerId,
                ["BuyerAddress"] = vatInvoiceParameters.BuyerAddress
            });
            ShowReport(StiReportType.VAT_INVOICE, ReportLocalResources.VatInvoiceTemplate, fields, false, 1);
        }

        /// <summary>
        /// The shortened invoice leaves the buyer out.
        /// </summary>
        public static void ShowVatInvoiceShortenedReport(VatInvoiceParameters vatInvoiceParameters, IBaseOrder order)
        {
            ShowReport(StiReportType.VAT_INVOICE_SHORTENED, ReportLocalResources.VatInvoiceShortenedTemplate, GetVatInvoiceFields(vatInvoiceParameters, order), false, 1);
        }

        private static PrintItem GetStickerItem(IRestaurantSection section, string template, IEnumerable<KeyValuePair<string, string>> fields)
        {
            // Each sticker is rendered from the given template when its item is created, and
            // carries the config's SaveStiStickersToFile flag.
            return new PrintItem(section, StiReportRenderer.CreateReport(template, fields), ServiceFactory.Instance.Config.SaveStiStickersToFile);
        }

        /// <summary>
        /// Silently the report is printed copies times on the document printer of this terminal's
        /// document section; otherwise it is shown once in the viewer, which prints it on request.
        /// </summary>
        private static void ShowReport(StiReportType type, string builtInTemplate, IEnumerable<KeyValuePair<string, string>> fields, bool printA4Silent, int copies)
        {
            // A custom template for the type takes precedence over the built-in one passed in.
            var report = StiReportRenderer.CreateReport(GetCustomTemplate(type) ?? builtInTemplate, fields);
            if (!printA4Silent)
            {
                // The viewer gets a single report titled with the type's name, whatever the copy
                // count.
                StiReportViewer.Show(report, type.ToString());
                return;
            }
            // Silent printing always goes to the local terminal's document section, whatever the
            // order's table.
            var section = ServiceFactory.Instance.Documents.GetPointOfDocumentCreationForLocalTerminal();
            // Each copy is a separate print request that is not awaited, so the method returns
            // before printing ends and a failure only reaches the log. Two copies send two
            // requests, and each one's failures are logged on their own.
            for (var i = 0; i < copies; i++)
                PrintManager.PrintDocument(section, report).ContinueWith(task => LogFailures(type, task.Result));
        }

        private static void LogFailures(StiReportType type, IEnumerable<AgentPostResult> results)
        {
            // Successful results are skipped; each failed one logs its error text under the report
            // type.
            foreach (var result in results.Where(result => !result.Success))
                Log.Warn("Report " + type + " was not printed: " + result.ErrorText);
        }

        private static Dictionary<string, string> GetCounteragentDocumentFields(IDeliveryOrder order, ICustomer customer, FrontCorporatedProperties corporatedProperties)
        {
            // The buyer comes from the customer's linked counteragent, so the customer and its
            // LinkedCounteragent must both be set here, unlike in the delivery invoice.
            var fields = GetSellerAndOrderFields(corporatedProperties, order);
            fields["BuyerName"] = customer.LinkedCounteragent.Name;
            fields["BuyerTaxpayerId"] = customer.LinkedCounteragent.TaxpayerId;
            fields["Address"] = order.Delivery.Address;
            return fields;
        }

        private static IEnumerable<KeyValuePair<string, string>> GetVatInvoiceFields(VatInvoiceParameters vatInvoiceParameters, IBaseOrder order)
        {
            // Adds the invoice number and its date, formatted with the date-only pattern, to the
            // seller and order fields.
            return GetSellerAndOrderFields(FrontCorporatedProperties.Instance, order).Concat(new Dictionary<string, string> {
                ["InvoiceNumber"] = vatInvoiceParameters.Number,
                ["InvoiceDate"] = vatInvoiceParameters.Date.ToString(ChequeTemplates.DateFormat)
            });
        }

        private static Dictionary<string, string> GetSellerAndOrderFields(FrontCorporatedProperties corporatedProperties, IBaseOrder order)
        {
            // Materialised because the lines are read twice, for the item text and for the total.
            var lines = ChequeTemplates.GetBillLines(order.Items).ToList();
            return new Dictionary<string, string> {
                ["CompanyName"] = corporatedProperties.CompanyName,
                ["LegalName"] = corporatedProperties.LegalName,
                ["TaxpayerId"] = corporatedProperties.TaxpayerId,
                ["OrderNumber"] = order.Number.ToString(),
                ["Date"] = (order.CloseTime ?? DateTime.Now).ToString(ChequeTemplates.DateFormat),
                ["Items"] = string.Join("\n", lines.Select(line => string.Format(ReportLocalResources.ItemLineFormat, line.Name,
                    ChequeTemplates.FormatAmount(line.Amount), ChequeTemplates.FormatSum(line.Sum)))),
                ["Total"] = ChequeTemplates.FormatSum(lines.Sum(line => line.Sum))
            };
        }
    }
}
