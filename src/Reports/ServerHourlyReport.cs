/*
 * Defines the server hourly report, a template report in the rescue category with
 * ReportRequirements.Nothing and an always-present settings dialog. Its parameters are a
 * CustomReportSettings built from the default report definition for SERVER_HOURLY_REPORT and
 * refreshed from the cafe session whenever CashRegister is assigned. ShowSettingsDialog edits that
 * object, and the value it passes last is taken from
 * Services.Config.CanSelectPeriodInServerReports on each call.
 */
using System.Linq;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.Common.Extensions;
using Brarovo.CashServer.Services.Data.ReportSettings.CustomReports;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;
using Brarovo.Data;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.PrintTemplates.Reports;
using Brarovo.Front.Main.Reports;
using CustomReportSettings = Brarovo.CashServer.Services.Data.ReportSettings.CustomReports.CustomReportSettings;
using DefaultReports = Brarovo.Front.PrintTemplates.Reports.DefaultReports;
using ReportSource = Brarovo.Data.ReportSource;
using ReportCategories = Brarovo.CashServer.Reports.ReportCategories;
using ReportWithTemplate = Brarovo.CashServer.Reports.ReportWithTemplate;
using ReportRequirements = Brarovo.CashServer.Services.Data.Reports.ReportRequirements;
using ReportParametersPage = Brarovo.CashServer.Services.Data.Reports.ReportParametersPage;

namespace Brarovo.Front.Main.Reports
{
    internal sealed class ServerHourlyReport : ReportWithTemplate
    {
        /// <summary>
        /// Constructed before any other member can run; the Settings setter may swap it, and later
        /// register changes update the swapped object.
        /// </summary>
        private CustomReportSettings settings;
        private ICashRegister cashRegister;

        public ServerHourlyReport()
        {
            // Wraps each page of the default definition in a ReportParametersPage and hands
            // CustomReportSettings a new read-only list per instance.
            settings =
                new CustomReportSettings(
                    DefaultReports.GetReportFor(ReportSource.SERVER_HOURLY_REPORT).GetPagesNullSafe().Select(page => new ReportParametersPage(page)).ToList().AsReadOnly());
        }

        public override string Id { get { return ReportSource.SERVER_HOURLY_REPORT._Value; } }

        public override string Name { get { return ReportLocalResources.ServerHourlyReportName; } }

        public override string Category { get { return ReportCategories.Rescue; } }

        public override ReportRequirements Requirements { get { return ReportRequirements.Nothing; } }

        public override ICashRegister CashRegister
        {
            get { return cashRegister; }
            set
            {
                // Assigned first because the following line indexes CafeSessions with this field.
                cashRegister = value;
                settings.UpdatePropertyValuesOnCafeSessionChanged(ServiceFactory.Instance.CafeSessions[cashRegister]);
            }
        }
        public override bool HasSettingsDialog { get { return true; } }

        public override IReportSettings Settings
        {
            get { return settings; }
            // The explicit cast throws InvalidCastException unless the value is a
            // CustomReportSettings or null.
            set { settings = (CustomReportSettings)value; }
        }

        public override bool ShowSettingsDialog(bool canCancelSettings = true)
        {
            // Unlike the other settings reports here, the last argument is the
            // CanSelectPeriodInServerReports flag instead of true. The dialog is always offered,
            // while this argument follows configuration on each call.
            return Controller.ViewManager.ShowCustomReportSettings(settings, Name, canCancelSettings, Services.Config.CanSelectPeriodInServerReports);
        }

        protected override string Template { get { return Templates.ServerHourlyReport; } }
    }
}
