using Brarovo.Front.Localization.Resources;
using Brarovo.Front.PrintTemplates.Reports;
using Brarovo.Front.Main.Reports;
using ReportSource = Brarovo.Data.ReportSource;
using ReportCategories = Brarovo.CashServer.Reports.ReportCategories;
using ReportWithTemplate = Brarovo.CashServer.Reports.ReportWithTemplate;
using ReportRequirements = Brarovo.CashServer.Services.Data.Reports.ReportRequirements;

namespace Brarovo.Front.Main.Reports
{
    /// <summary>
    /// Payment-type sales for the register's session, needing a cash register only; the server-wide
    /// variant is a separate report with its own settings.
    /// </summary>
    internal sealed class SalesByPaymentTypeSessionReport : ReportWithTemplate
    {
        public override string Id { get { return ReportSource.SALES_BY_PAYMENT_TYPE_SESSION_REPORT._Value; } }

        public override string Name { get { return ReportLocalResources.SalesByPaymentTypeReportName; } }

        /// <summary>
        /// The chapter name heads this report's section when it is printed inside a larger
        /// document.
        /// </summary>
        public override string ChapterName { get { return ReportLocalResources.SalesByPaymentTypeChapterName; } }

        public override string Category { get { return ReportCategories.CashRegister; } }

        public override ReportRequirements Requirements { get { return ReportRequirements.RequireCashRegister; } }

        protected override string Template { get { return Templates.SalesByPaymentTypeSessionReport; } }
    }
}
