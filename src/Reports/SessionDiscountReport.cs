/*
 * Declares the session discount report, a template report in the special category that requires a
 * cafe session and uses the discount name and chapter resources.
 */
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.PrintTemplates.Reports;
using Brarovo.Front.Main.Reports;
using ReportSource = Brarovo.Data.ReportSource;
using ReportCategories = Brarovo.CashServer.Reports.ReportCategories;
using ReportWithTemplate = Brarovo.CashServer.Reports.ReportWithTemplate;
using ReportRequirements = Brarovo.CashServer.Services.Data.Reports.ReportRequirements;

namespace Brarovo.Front.Main.Reports
{
    internal sealed class SessionDiscountReport : ReportWithTemplate
    {
        public override string Id { get { return ReportSource.SESSION_DISCOUNT_REPORT._Value; } }

        public override string Name { get { return ReportLocalResources.DiscountsReportName; } }

        /// <summary>
        /// Supplies a chapter title alongside Name. Both texts come from the discounts resources,
        /// while Id and Template use the SESSION_DISCOUNT identifiers.
        /// </summary>
        public override string ChapterName { get { return ReportLocalResources.DiscountsReportChapterName; } }

        public override string Category { get { return ReportCategories.Special; } }

        public override ReportRequirements Requirements { get { return ReportRequirements.RequireCafeSession; } }

        protected override string Template { get { return Templates.SessionDiscountReport; } }
    }
}
