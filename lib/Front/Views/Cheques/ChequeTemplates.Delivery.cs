/*
 * Lays out delivery printouts as PrintItems, each pairing a restaurant section with a Doc of
 * markup: the delivery bill, stickers for delivery orders and for regular orders, and the
 * courier's route list. The sticker builders share GetStickerEntries and GetStickerItemLines.
 * GetStickerEntries yields products, then modifiers, each with its cooking section.
 * GetStickerItemLines prints a name and an amount. Optional lines are passed as null: the repeat
 * mark, or the table line for an order with no table.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Deliveries;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Extensions;
using Brarovo.CashServer.Services.Print;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Localization.Resources;

namespace Brarovo.Front.Views.Cheques
{
    public static partial class ChequeTemplates
    {
        /// <summary>
        /// A bill printed again is marked with the number of its repeat.
        /// </summary>
        public static IEnumerable<PrintItem> GetDeliveryBillChequePrintItem(IDeliveryOrder order, ICustomer customer)
        {
            var delivery = order.Delivery;
            // The bill goes to the section GetBillSection picks for the order's table and is
            // returned as a one-element sequence. A repeat number of 0 or less adds no repeat
            // line, while 2 prints the repeat format with 2. The header time is the moment of
            // printing. With no customer, the name and phone are passed as null. Payment lines
            // come from GetPaymentItems, each shown as its base type's name and sum.
            return new PrintItem(GetBillSection(order.Table), new Doc(
                new Center(ChequeLocalResources.DeliveryBillTitle),
                delivery.RepeatDeliveryBillNumber > 0 ? new Center(string.Format(ChequeLocalResources.RepeatPrintNumberFormat, delivery.RepeatDeliveryBillNumber)) : null,
                GetOrderHeader(order.Number, order.Table, order.Waiter?.Name, DateTime.Now),
                Field(ChequeLocalResources.Customer, customer?.Name),
                Field(ChequeLocalResources.Phone, customer?.Phone),
                Field(ChequeLocalResources.Address, delivery.Address),
                Field(ChequeLocalResources.DeliveryTime, delivery.ExpectedTime.ToString(TimeFormat)),
                new Line(),
                GetSumLines(GetBillLines(order.Items)),
                GetPaymentLines(order.GetPaymentItems().Select(payment => (payment.BaseType.Name, payment.Sum))))).AsSequence();
        }

        /// <summary>
        /// One sticker a product and one a modifier, each for the place that cooks it.
        /// </summary>
        public static IEnumerable<PrintItem> GetDeliveryStickerPrintItems(IDeliveryOrder order, ICustomer customer, IReadOnlyCollection<ICookingOrderItem> productsToPrint,
            IReadOnlyCollection<Pair<ICookingOrderItem, IChoiceBindingEntry>> modsToPrint)
        {
            // Each entry gives one sticker sent to the entry's cooking section, with the order
            // number, customer name, delivery address, product name and amount. ToList builds all
            // stickers at once.
            return GetStickerEntries(productsToPrint, modsToPrint)
                .Select(entry => new PrintItem(entry.Section, new Doc(
                    new Center(string.Format(ChequeLocalResources.BillHeaderOrderNumberPattern, order.Number)),
                    Field(ChequeLocalResources.Customer, customer?.Name),
                    Field(ChequeLocalResources.Address, order.Delivery.Address),
                    GetStickerItemLines(entry.Item.Product, entry.Item.Amount))))
                .ToList();
        }

        /// <summary>
        /// The stickers are numbered on from stickerNumber, out of stickerCount.
        /// </summary>
        public static IEnumerable<PrintItem> GetDeliveryStickerForRegularOrderPrintItems(IOrderModel order, IReadOnlyCollection<ICookingOrderItem> productsToPrint,
            IReadOnlyCollection<Pair<ICookingOrderItem, IChoiceBindingEntry>> modsToPrint, int stickerNumber, int stickerCount)
        {
            // Numbers follow each entry's position, and products come before modifiers: with
            // stickerNumber 3 and three entries, the stickers read 3, 4 and 5, each out of
            // stickerCount as given. The table line is left out when the order has no table.
            return GetStickerEntries(productsToPrint, modsToPrint)
                .Select((entry, index) => new PrintItem(entry.Section, new Doc(
                    new Center(string.Format(ChequeLocalResources.BillHeaderOrderNumberPattern, order.Order.Number)),
                    order.Order.Table == null ? null : new Center(string.Format(ChequeLocalResources.TableNumberFormat, order.Order.Table.Number)),
                    GetStickerItemLines(entry.Item.Product, entry.Item.Amount),
                    new Center(string.Format(ChequeLocalResources.StickerNumberFormat, stickerNumber + index, stickerCount)))))
                .ToList();
        }

        /// <summary>
        /// Printed on the section the caller passes, not on one taken from an order.
        /// </summary>
        public static PrintItem GetCourierRouteListItem(CourierRouteList routeList, IRestaurantSection section)
        {
            // Each order gives a block of number, address, expected time, charged sum and a rule.
            // The result adds GetChargedSum over all orders: charged sums of 12.50 and 7.50 give
            // 20.00. GetChargedSum is called twice per order, once for its block and once for the
            // total.
            return new PrintItem(section, new Doc(
                new Center(ChequeLocalResources.CourierRouteListTitle),
                Field(ChequeLocalResources.Courier, routeList.Courier.Name),
                Field(ChequeLocalResources.Departure, routeList.DepartureTime.ToString(TimeFormat)),
                new Line(),
                routeList.Orders.Select(order => new object[] {
                    new Left(string.Format(ChequeLocalResources.BillHeaderOrderNumberPattern, order.Number)),
                    Field(ChequeLocalResources.Address, order.Delivery.Address),
                    Field(ChequeLocalResources.DeliveryTime, order.Delivery.ExpectedTime.ToString(TimeFormat)),
                    Field(ChequeLocalResources.Sum, FormatSum(order.GetChargedSum())),
                    new Line()
                }),
                Field(ChequeLocalResources.ResultSum, FormatSum(routeList.Orders.Sum(order => order.GetChargedSum())))));
        }

        /// <summary>
        /// The products, then the modifiers, each with the place that cooks it.
        /// </summary>
        internal static IEnumerable<(IRestaurantSection Section, IOrderItem Item)> GetStickerEntries(IEnumerable<ICookingOrderItem> products,
            IEnumerable<Pair<ICookingOrderItem, IChoiceBindingEntry>> modifiers)
        {
            // A product keeps its CookingPlace. A modifier's section comes from GetCookingPlace on
            // the binding entry, and that entry becomes the item, so its own product and amount
            // are printed. The pair's first element is not read. Concat keeps the sequence lazy,
            // so it is enumerated when the callers call ToList.
            return products.Select(product => (product.CookingPlace, (IOrderItem)product))
                .Concat(modifiers.Select(pair => (pair.Second.GetCookingPlace(), (IOrderItem)pair.Second)));
        }

        private static object[] GetStickerItemLines(IProduct product, decimal amount)
        {
            // The product name goes on a left-aligned line, followed by an amount field formatted
            // by FormatAmount.
            return new object[] { new Left(product.Name), Field(ChequeLocalResources.Amount, FormatAmount(amount)) };
        }
    }
}
