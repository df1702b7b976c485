/*
 * Declares the order gap report, a template report in the special category that requires a cash
 * register and is listed only under the background routine.
 */
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.PrintTemplates.Reports;
using Brarovo.CashServer.Services.Core;
using Brarovo.Front.Main.Reports;
using ReportSource = Brarovo.Data.ReportSource;
using ReportCategories = Brarovo.CashServer.Reports.ReportCategories;
using ReportWithTemplate = Brarovo.CashServer.Reports.ReportWithTemplate;
using ReportRequirements = Brarovo.CashServer.Services.Data.Reports.ReportRequirements;

namespace Brarovo.Front.Main.Reports
{
    internal sealed class OrderGapReport : ReportWithTemplate
    {
        public override string Id { get { return ReportSource.ORDER_GAP_REPORT._Value; } }

        public override string Name { get { return ReportLocalResources.OrderGapReportName; } }

        public override string Category { get { return ReportCategories.Special; } }

        public override ReportRequirements Requirements { get { return ReportRequirements.RequireCashRegister; } }

        /// <summary>
        /// Evaluated on every read, so a change to Services.Config.Routine alters visibility the
        /// next time it is checked. Any routine other than CashServerRoutine.Background hides the
        /// report.
        /// </summary>
        public override bool IsReportVisible { get { return Services.Config.Routine == CashServerRoutine.Background; } }

        protected override string Template { get { return Templates.OrderGapReport; } }
    }
}
