/*
 * Defines the server-wide sales by payment type report, a template report in the rescue category.
 * Its parameters live in a CustomReportSettings built from the default report definition for its
 * ReportSource. Setting CashRegister refreshes those parameters from that register's cafe session,
 * and ShowSettingsDialog edits the same object. Whether the report exposes a settings dialog is
 * read from Services.Config.CanSelectPeriodInServerReports each time it is asked.
 */
using System.Linq;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.Common.Extensions;
using Brarovo.CashServer.Services.Data.ReportSettings.CustomReports;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.PrintTemplates.Reports;
using Brarovo.Front.Main.Reports;
using DefaultReports = Brarovo.Front.PrintTemplates.Reports.DefaultReports;
using ReportSource = Brarovo.Data.ReportSource;
using ReportCategories = Brarovo.CashServer.Reports.ReportCategories;
using ReportWithTemplate = Brarovo.CashServer.Reports.ReportWithTemplate;
using ReportRequirements = Brarovo.CashServer.Services.Data.Reports.ReportRequirements;
using ReportParametersPage = Brarovo.CashServer.Services.Data.Reports.ReportParametersPage;
using CustomReportSettings = Brarovo.CashServer.Services.Data.ReportSettings.CustomReports.CustomReportSettings;

namespace Brarovo.Front.Main.Reports
{
    internal sealed class SalesByPaymentTypeServerReport : ReportWithTemplate
    {
        /// <summary>
        /// Built in the constructor and replaced only through the Settings setter; the CashRegister
        /// setter and the dialog always act on the current value.
        /// </summary>
        private CustomReportSettings settings;
        private ICashRegister cashRegister;

        public SalesByPaymentTypeServerReport()
        {
            // Pages of the default definition are wrapped one by one in ReportParametersPage and
            // frozen into a read-only list owned by this instance.
            settings = new CustomReportSettings(DefaultReports.GetReportFor(ReportSource.SALES_BY_PAYMENT_TYPE_SERVER_REPORT).GetPagesNullSafe().Select(page => new ReportParametersPage(page)).ToList().AsReadOnly());
        }

        public override string Id { get { return ReportSource.SALES_BY_PAYMENT_TYPE_SERVER_REPORT._Value; } }

        public override string Name { get { return ReportLocalResources.SalesByPaymentTypeServerReportName; } }

        public override string Category { get { return ReportCategories.Rescue; } }

        public override ReportRequirements Requirements { get { return ReportRequirements.None; } }

        public override ICashRegister CashRegister
        {
            get { return cashRegister; }
            set
            {
                // The new register must be stored before the lookup on the next line, which
                // selects the cafe session by it.
                cashRegister = value;
                settings.UpdatePropertyValuesOnCafeSessionChanged(ServiceFactory.Instance.CafeSessions[cashRegister]);
            }
        }
        /// <summary>
        /// Read from configuration on each access; while the flag is false this reports no settings
        /// dialog, though ShowSettingsDialog still passes true as its last argument.
        /// </summary>
        public override bool HasSettingsDialog { 
            get { return Services.Config.CanSelectPeriodInServerReports; }
        }

        public override IReportSettings Settings
        {
            get { return settings; }
            // The explicit cast throws InvalidCastException if a different IReportSettings type is
            // assigned.
            set { settings = (CustomReportSettings)value; }
        }

        public override bool ShowSettingsDialog(bool canCancelSettings = true)
        {
            return Controller.ViewManager.ShowCustomReportSettings(settings, Name, canCancelSettings, true);
        }

        protected override string Template { get { return Templates.SalesByPaymentTypeServerReport; } }
    }
}
