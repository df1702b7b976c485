/*
 * Defines the EGAIS product unseal report, a template report whose parameters are edited in a
 * settings dialog. The constructor builds a CustomReportSettings from the pages of the default
 * report definition for the same ReportSource. Assigning CashRegister refreshes those settings
 * from that register's cafe session. ShowSettingsDialog opens the custom settings view over the
 * same object. Settings can be replaced from outside, and later register changes refresh whichever
 * object is current at that moment.
 */
using System.Linq;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.Common.Extensions;
using Brarovo.Data;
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
    internal sealed class EgaisProductUnsealReport : ReportWithTemplate
    {
        /// <summary>
        /// Created in the constructor before any other member can run, so the CashRegister setter
        /// has an object to update unless Settings is later assigned null.
        /// </summary>
        private CustomReportSettings settings;
        private ICashRegister cashRegister;

        public EgaisProductUnsealReport()
        {
            // ToList copies the default pages into a new list for each report instance, and
            // AsReadOnly wraps it so the collection handed to CustomReportSettings cannot be
            // resized.
            settings = new CustomReportSettings(DefaultReports.GetReportFor(ReportSource.EGAIS_PRODUCT_UNSEAL_REPORT).GetPagesNullSafe().Select(page => new ReportParametersPage(page)).ToList().AsReadOnly());
        }

        public override string Id { get { return ReportSource.EGAIS_PRODUCT_UNSEAL_REPORT._Value; } }

        public override string Name { get { return ReportLocalResources.EgaisProductUnsealReportName; } }

        public override string Category { get { return ReportCategories.Special; } }

        public override ReportRequirements Requirements { get { return ReportRequirements.RequireCafeSession; } }

        public override bool HasSettingsDialog { get { return true; } }

        public override ICashRegister CashRegister
        {
            get { return cashRegister; }
            set
            {
                // The field is stored first because the next line looks up the cafe session by it.
                cashRegister = value;
                settings.UpdatePropertyValuesOnCafeSessionChanged(ServiceFactory.Instance.CafeSessions[cashRegister]);
            }
        }

        public override IReportSettings Settings
        {
            get { return settings; }
            // The explicit cast throws InvalidCastException if any other IReportSettings
            // implementation is assigned; null passes through.
            set { settings = (CustomReportSettings) value; }
        }

        public override bool ShowSettingsDialog(bool canCancelSettings = true)
        {
            return Controller.ViewManager.ShowCustomReportSettings(settings, Name, canCancelSettings, true);
        }

        protected override string Template { get { return Templates.EgaisProductUnsealReport; } }
    }
}
