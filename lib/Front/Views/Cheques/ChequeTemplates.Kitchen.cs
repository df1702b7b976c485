/*
 * Lays out kitchen service cheques and cooking-complete notices as PrintItems. Most public
 * builders pass a title, the waiter to print and an optional footer to GetKitchenPrintItems. That
 * method groups dishes by cooking place and makes one cheque per kitchen through
 * GetKitchenPrintItem. The cheque body lists the dishes by course as a two-column table of names
 * and amounts. Each cheque takes its number from the printer counter for its section while it is
 * built. Results go through ToList, so the counters advance when a builder is called, not when the
 * items are printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Kitchen;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.CashServer.Services.Extensions;
using Brarovo.CashServer.Services.Print;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.Views.Cheques.Reports;

namespace Brarovo.Front.Views.Cheques
{
    public static partial class ChequeTemplates
    {
        public static IEnumerable<PrintItem> GetServiceChequePrintItems(IBaseOrder order, IReadOnlyCollection<ICookingOrderItemBuilder> products, bool isRepeatPrint,
            IUser currentUser, IPrinterCounter printerCounter)
        {
            // Prints the current user rather than the order's waiter; isRepeatPrint adds the
            // repeat mark under the title.
            return GetKitchenPrintItems(order, products, printerCounter, ChequeLocalResources.ServiceChequeTitle, isRepeatPrint, currentUser);
        }

        public static IEnumerable<PrintItem> GetBanquetServiceChequePrintItems(IBaseOrder order, IReadOnlyCollection<ICookingOrderItem> products, bool isRepeatPrint,
            IPrinterCounter printerCounter)
        {
            // Unlike the plain service cheque, this one prints the order's waiter.
            return GetKitchenPrintItems(order, products, printerCounter, ChequeLocalResources.BanquetServiceChequeTitle, isRepeatPrint, order.Waiter);
        }

        public static IEnumerable<PrintItem> GetTableChangeServiceChequePrintItems(IBaseOrder order, IReadOnlyCollection<ICookingOrderItemBuilder> printedItems,
            IPrinterCounter printerCounter, ITable tableFrom)
        {
            // Never marked as a repeat. The footer names the table the order moved from, so
            // tableFrom must not be null.
            return GetKitchenPrintItems(order, printedItems, printerCounter, ChequeLocalResources.TableChangeTitle, false, order.Waiter,
                new Left(string.Format(ChequeLocalResources.MovedFromTableFormat, tableFrom.Number)));
        }

        /// <summary>
        /// The kitchens get the target order's dishes that they have already been sent.
        /// </summary>
        public static IEnumerable<PrintItem> GetProductsMoveServiceChequePrintItems(IBaseOrder orderFrom, IBaseOrder orderTo, IPrinterCounter printerCounter)
        {
            // OfType skips items that are not cooking items. The list covers every printed,
            // undeleted cooking item of orderTo, not only those that came from orderFrom;
            // orderFrom gives just its number to the footer.
            var printedItems = orderTo.Items.OfType<ICookingOrderItem>().Where(item => item.Printed() && !item.IsDeleted());
            return GetKitchenPrintItems(orderTo, printedItems, printerCounter, ChequeLocalResources.ProductsMoveTitle, false, orderTo.Waiter,
                new Left(string.Format(ChequeLocalResources.MovedFromOrderFormat, orderFrom.Number)));
        }

        public static IEnumerable<PrintItem> GetDeleteProductsServiceChequePrintItems(IBaseOrder order, IReadOnlyCollection<ICookingOrderItem> products, string deleteReason,
            IPrinterCounter printerCounter)
        {
            // The delete reason is the footer after the dish lines, and the cheque is never marked
            // as a repeat.
            return GetKitchenPrintItems(order, products, printerCounter, ChequeLocalResources.ProductsDeletedTitle, false, order.Waiter,
                Field(ChequeLocalResources.Reason, deleteReason));
        }

        /// <summary>
        /// Each kitchen that cooks a deleted modifier gets the modifiers it cooks, under their dishes.
        /// </summary>
        public static IEnumerable<PrintItem> GetDeleteModifiersServiceChequePrintItems(IBaseOrder order, IList<IChoiceBindingEntry> modifiers, string deleteReason,
            IPrinterCounter printerCounter)
        {
            // Modifiers are grouped by cooking place first, and places that are null are dropped.
            // Within a kitchen, modifiers are grouped by parent dish: the dish name heads a table
            // of modifier line names and amounts. For example, two deleted modifiers of one dish,
            // both cooked in one kitchen, give one cheque with that dish's name over two rows.
            return modifiers
                .GroupBy(modifier => modifier.GetCookingPlace())
                .Where(place => place.Key != null)
                .Select(place => GetKitchenPrintItem(order, place.Key, printerCounter, ChequeLocalResources.ModifiersDeletedTitle, false, order.Waiter,
                    place.GroupBy(modifier => modifier.Parent).Select(dish => new object[] {
                        new Left(dish.Key.Product.Name),
                        GetAmountTable(dish.Select(modifier => (GetLineName(modifier), modifier.Amount)))
                    }),
                    Field(ChequeLocalResources.Reason, deleteReason)))
                .ToList();
        }

        public static IEnumerable<PrintItem> GetWholeCourseServeChequePrintItems(IBaseOrder order, IEnumerable<ICookingOrderItem> courseProducts, int course,
            IUser currentUser, IPrinterCounter printerCounter)
        {
            // The course number is formatted into the title; the current user, not the order's
            // waiter, is printed.
            return GetKitchenPrintItems(order, courseProducts, printerCounter, string.Format(ChequeLocalResources.CourseServeTitleFormat, course), false, currentUser);
        }

        public static IEnumerable<PrintItem> GetProductsServeChequePrintItems(IBaseOrder order, IEnumerable<ICookingOrderItem> products, IPrinterCounter printerCounter)
        {
            // Prints the order's waiter and never the repeat mark.
            return GetKitchenPrintItems(order, products, printerCounter, ChequeLocalResources.ProductsServeTitle, false, order.Waiter);
        }

        /// <summary>
        /// The waiters who serve the dishes read it, so it goes to the section of the order's table.
        /// </summary>
        public static PrintItem GetCookingCompleteChequePrintItem(IKitchenOrder kitchenOrder, IReadOnlyCollection<KitchenDelayedPrintingItem> cookingItems)
        {
            // Carries no cheque number and is not split by kitchen. Each row shows the product
            // name with the amount held by the delayed printing item, not by the order item.
            return new PrintItem(GetBillSection(kitchenOrder.Table), new Doc(
                new Center(ChequeLocalResources.CookingCompletedTitle),
                GetOrderHeader(kitchenOrder.Number, kitchenOrder.Table, kitchenOrder.Waiter?.Name, DateTime.Now),
                new Line(),
                GetAmountTable(cookingItems.Select(cookingItem => (cookingItem.Item.Product.Name, cookingItem.Amount)))));
        }

        /// <summary>
        /// One sticker for the modifier when given, else for the dish: count of them when given,
        /// else one a whole unit of its amount.
        /// </summary>
        public static IEnumerable<PrintItem> GetCookingCompleteStickerPrintItems(IKitchenOrder kitchenOrder, IKitchenOrderCookingItem item, IKitchenOrderModifierItem modifier,
            decimal? count)
        {
            // The cast gives both operands of ?? the type IKitchenOrderItem, so a non-null
            // modifier is chosen over the dish.
            var entry = (IKitchenOrderItem)modifier ?? item;
            // One Doc is built and shared by every copy. Its header prints no waiter.
            var sticker = new Doc(
                GetOrderHeader(kitchenOrder.Number, kitchenOrder.Table, null, DateTime.Now),
                GetStickerItemLines(entry.Product, entry.Amount));
            // A given count is cast to int, which drops the fraction: 2.7 gives 2 stickers and 0
            // gives none. A negative result makes Enumerable.Range throw. With no count,
            // ReportTemplates.GetCopiesCount decides from the entry.
            var copies = count.HasValue ? (int)count.Value : ReportTemplates.GetCopiesCount(entry, null);
            // Every copy goes to the entry's kitchen, and ToList builds them all at once.
            return Enumerable.Range(0, copies).Select(_ => new PrintItem(entry.Kitchen, sticker)).ToList();
        }

        /// <summary>
        /// One cheque a kitchen, numbered by that kitchen's counter when it is made.
        /// </summary>
        private static IEnumerable<PrintItem> GetKitchenPrintItems(IBaseOrder order, IEnumerable<ICookingOrderItem> dishes, IPrinterCounter printerCounter, string title,
            bool isRepeatPrint, IUser waiter, XElement footer = null)
        {
            // A dish with no cooking place is cooked in no kitchen, so no cheque is made for it.
            return dishes
                .Where(dish => dish.CookingPlace != null)
                .GroupBy(dish => dish.CookingPlace)
                .Select(place => GetKitchenPrintItem(order, place.Key, printerCounter, title, isRepeatPrint, waiter, GetKitchenLines(place), footer))
                .ToList();
        }

        /// <summary>
        /// The callers' trailing arguments become body, so a footer is just the last body element.
        /// A null footer stays in it as a null.
        /// </summary>
        private static PrintItem GetKitchenPrintItem(IBaseOrder order, IRestaurantSection section, IPrinterCounter printerCounter, string title, bool isRepeatPrint,
            IUser waiter, params object[] body)
        {
            // The order is: title, optional repeat mark, section name, the section's next counter
            // number, the order header with the time of printing, a rule, then the body.
            // GetNextNumber runs while this Doc is built, so every call uses up one number from
            // that section's counter.
            return new PrintItem(section, new Doc(
                new Center(title),
                isRepeatPrint ? new Center(ChequeLocalResources.RepeatPrint) : null,
                new Center(section.Name),
                Field(ChequeLocalResources.ChequeNumber, printerCounter.GetNextNumber(section).ToString()),
                GetOrderHeader(order.Number, order.Table, waiter?.Name, DateTime.Now),
                new Line(),
                body));
        }

        /// <summary>
        /// Courses print in ascending order: dishes in courses 2, 1 and 2 give a course 1 block,
        /// then one course 2 block holding both of its dishes.
        /// </summary>
        private static IEnumerable<object> GetKitchenLines(IEnumerable<ICookingOrderItem> dishes)
        {
            // Each dish is expanded through WithIncludedChildren, and every item that yields gets
            // its own row in its course's table.
            return dishes
                .GroupBy(dish => dish.Course)
                .OrderBy(course => course.Key)
                .Select(course => new object[] {
                    new Left(string.Format(ChequeLocalResources.CourseFormat, course.Key)),
                    GetAmountTable(course.SelectMany(dish => dish.WithIncludedChildren()).Select(item => (GetLineName(item), item.Amount)))
                });
        }

        private static Table GetAmountTable(IEnumerable<(string Name, decimal Amount)> lines)
        {
            // Each line becomes two cells in turn, its name and its FormatAmount text, and
            // GetTable gets them with a column count of 2. For example, lines (Soup, 2) and
            // (Bread, 1) give the cells Soup, FormatAmount of 2, Bread, FormatAmount of 1.
            return GetTable(2, lines.SelectMany(line => new[] { line.Name, FormatAmount(line.Amount) }));
        }
    }
}
