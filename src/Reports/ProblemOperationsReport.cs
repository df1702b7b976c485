/*
 * Defines the problem operations report, a template report in the special category that requires a
 * cafe session and edits its parameters in a settings dialog. The constructor builds a
 * CustomReportSettings from the pages of the default report definition for this ReportSource.
 * Setting CashRegister refreshes those parameters from the cafe session of that register.
 * ShowSettingsDialog edits the same object, and the Settings setter may replace it entirely. A
 * localized chapter title is also supplied alongside the report name.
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
    internal sealed class ProblemOperationsReport : ReportWithTemplate
    {
        /// <summary>
        /// Created in the constructor, so the CashRegister setter and ShowSettingsDialog work on it
        /// from the start. Whatever Settings assigns later becomes the object both of them use.
        /// </summary>
        private CustomReportSettings settings;
        private ICashRegister cashRegister;

        public ProblemOperationsReport()
        {
            // Each default page is wrapped in a new ReportParametersPage and collected into a
            // fresh read-only list, so two instances of this report start from separate page
            // objects.
            settings = new CustomReportSettings(DefaultReports.GetReportFor(ReportSource.PROBLEM_OPERATIONS_REPORT).GetPagesNullSafe().Select(page => new ReportParametersPage(page)).ToList().AsReadOnly());
        }

        public override string Id { get { return ReportSource.PROBLEM_OPERATIONS_REPORT._Value; } }

        public override string Name { get { return ReportLocalResources.ProblemOperationsReportName; } }

        public override string ChapterName { get { return ReportLocalResources.ProblemOperationsChapterName; } }

        public override string Category { get { return ReportCategories.Special; } }

        public override ReportRequirements Requirements { get { return ReportRequirements.RequireCafeSession; } }

        public override ICashRegister CashRegister
        {
            get { return cashRegister; }
            set
            {
                // Stored before the refresh because the session lookup on the next line indexes
                // CafeSessions by this field.
                cashRegister = value;
                settings.UpdatePropertyValuesOnCafeSessionChanged(ServiceFactory.Instance.CafeSessions[cashRegister]);
            }
        }

        public override bool HasSettingsDialog { get { return true; } }

        public override IReportSettings Settings
        {
            get { return settings; }
            // The explicit cast throws InvalidCastException for any IReportSettings that is not a
            // CustomReportSettings.
            set { settings = (CustomReportSettings)value; }
        }

        public override bool ShowSettingsDialog(bool canCancelSettings = true)
        {
            return Controller.ViewManager.ShowCustomReportSettings(settings, Name, canCancelSettings, true);
        }

        protected override string Template { get { return Templates.ProblemOperationsReport; } }
    }
}
