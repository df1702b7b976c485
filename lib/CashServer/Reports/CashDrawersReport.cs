/*
 * Totals, by payment type, what was paid for orders closed on a session's cash register during
 * that session. The constructor fixes the session and takes the session's register. Calculate must
 * run before GetBodyMarkup; otherwise GetBodyMarkup lays out an empty table and a total of zero.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Data.Reports;
using Brarovo.Data;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.Views.Cheques;

namespace Brarovo.CashServer.Reports
{
    /// <summary>
    /// What the cash drawers took in a cash register session: the payments of the orders closed
    /// on its cash register while it was open, by payment type, and their total.
    /// </summary>
    public class CashDrawersReport : RegularReport
    {
        private readonly ICafeSession cafeSession;
        /// <summary>
        /// Filled by Calculate and sorted by payment type name; each call replaces it rather than
        /// adding to it.
        /// </summary>
        private List<(string PaymentType, decimal Sum)> sums = new List<(string, decimal)>();

        public CashDrawersReport(ICafeSession cafeSession)
        {
            this.cafeSession = cafeSession;
            CashRegister = cafeSession.CashRegister;
        }

        public override string Id
        {
            get { return ReportSource.CASH_DRAWERS_REPORT._Value; }
        }

        public override string Name
        {
            get { return ReportLocalResources.CashDrawersReportName; }
        }

        public override string Category
        {
            get { return ReportCategories.CashRegister; }
        }

        public override void Calculate()
        {
            // Sets the report time that the header prints.
            base.Calculate();
            // A session that is still open has no close time, so every order closed on the
            // register after the session opened counts.
            var orders = Services.FrontEntities.GetAll<IBaseOrder>(order =>
                order.CloseTime.HasValue
                && order.CashRegister != null && order.CashRegister.Id == CashRegister.Id
                && order.CloseTime.Value >= cafeSession.OpenTime
                && (!cafeSession.CloseTime.HasValue || order.CloseTime.Value <= cafeSession.CloseTime.Value));
            // Payments are grouped by type id and each group is named after its first payment's
            // type; e.g. cash payments of 100 and 50 and a card payment of 30 give the rows Card
            // 30 and Cash 150.
            sums = orders.SelectMany(order => order.Payments)
                .GroupBy(payment => payment.BaseType.Id)
                .Select(payments => (PaymentType: payments.First().BaseType.Name, Sum: payments.Sum(payment => payment.Sum)))
                .OrderBy(sum => sum.PaymentType)
                .ToList();
        }

        public override object GetBodyMarkup()
        {
            // The shift number, then one row per payment type with its sum right-aligned, then the
            // total of those rows.
            return new object[]
            {
                new Pair(ReportLocalResources.HeadCashRegisterShift, cafeSession.Number.ToString()),
                new Line(),
                new Table(new Columns(new Column(AlignAttr.Left), new Column(AlignAttr.Right, new AutoWidthAttr())),
                    new Cells(sums.SelectMany(sum => new[] { new TextCell(sum.PaymentType), new TextCell(ChequeTemplates.FormatSum(sum.Sum)) }))),
                new Line(),
                new Pair(ReportLocalResources.Total, ChequeTemplates.FormatSum(sums.Sum(sum => sum.Sum)))
            };
        }
    }
}
