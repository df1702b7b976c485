/*
 * Declares the orders summary report, a template report in the rescue category that requires a
 * cafe session. Its display name comes from the title resource rather than a name resource.
 */
using Brarovo.Front.Localization.Resources;
using Brarovo.CashServer.Services.Core;
using Brarovo.Front.PrintTemplates.Reports;
using Brarovo.Front.Main.Reports;
using ReportSource = Brarovo.Data.ReportSource;
using ReportCategories = Brarovo.CashServer.Reports.ReportCategories;
using ReportWithTemplate = Brarovo.CashServer.Reports.ReportWithTemplate;
using ReportRequirements = Brarovo.CashServer.Services.Data.Reports.ReportRequirements;

namespace Brarovo.Front.Main.Reports
{
    internal sealed class OrdersSummaryReport : ReportWithTemplate
    {
        public override string Id { get { return ReportSource.ORDERS_SUMMARY_REPORT._Value; } }

        public override string Name { get { return ReportLocalResources.OrdersSummaryReportTitle; } }

        public override string Category { get { return ReportCategories.Rescue; } }

        public override ReportRequirements Requirements { get { return ReportRequirements.RequireCafeSession; } }

        /// <summary>
        /// Read on each access. The report is shown only while Services.Config.Routine equals
        /// CashServerRoutine.Background and is hidden under any other routine.
        /// </summary>
        public override bool IsReportVisible { get { return Services.Config.Routine == CashServerRoutine.Background; } }

        protected override string Template { get { return Templates.OrdersSummaryReport; } }
    }
}
