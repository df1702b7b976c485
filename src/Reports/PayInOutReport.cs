/*
 * Declares the pay-in and pay-out report as a template report in the cash register category that
 * requires a cash register.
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
    internal sealed class PayInOutReport : ReportWithTemplate
    {
        public override string Id { get { return ReportSource.PAY_IN_OUT_REPORT._Value; } }

        public override string Name { get { return ReportLocalResources.PayInOutReportName; } }

        /// <summary>
        /// Adds a localized chapter title separate from Name. Only these text values come from
        /// ReportLocalResources, while Id and Template come from ReportSource and Templates.
        /// </summary>
        public override string ChapterName { get { return ReportLocalResources.PayInOutChapterName; } }

        public override string Category { get { return ReportCategories.CashRegister; } }

        public override ReportRequirements Requirements { get { return ReportRequirements.RequireCashRegister; } }

        protected override string Template { get { return Templates.PayInOutReport; } }
    }
}
