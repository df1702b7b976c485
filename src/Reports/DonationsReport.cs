/*
 * Declares the donations report as a template-based report. It supplies its identifier from
 * ReportSource, a localized display name, the cash register category, the cash register
 * requirement and its print template. Every other behavior is inherited unchanged from
 * ReportWithTemplate.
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
    internal sealed class DonationsReport : ReportWithTemplate
    {
        public override string Id { get { return ReportSource.DONATIONS_REPORT._Value; } }

        public override string Name { get { return ReportLocalResources.DonationsReportName; } }

        public override string Category { get { return ReportCategories.CashRegister; } }

        public override ReportRequirements Requirements { get { return ReportRequirements.RequireCashRegister; } }

        protected override string Template { get { return Templates.DonationsReport; } }
    }
}
