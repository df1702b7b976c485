using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Reports;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data.ReportSettings.CustomReports;
using Brarovo.CashServer.Services.Data.Reports;
using Brarovo.Common;
using Brarovo.Common.Extensions;
using Brarovo.Data;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.PrintTemplates.Reports;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;
using Brarovo.CashServer.Services.Data;
using Brarovo.Front.Localization;
using Brarovo.Front.PrintTemplates;
using Brarovo.CashServer.Reports.ReportConfigurators;
using Brarovo.CashServer.Reports.Utils;

namespace Brarovo.Front.Main.Reports
{
    /// <summary>
    /// Отчет по расходу блюд на сервере.
    /// </summary>
    internal sealed class ServerExpenseReport : ReportWithTemplate
    {
        public ServerExpenseReport()
        {
            // Settings start from the default report pages for this report; a report with no pages
            // gets an empty settings list.
            settings = new CustomReportSettings(Front.PrintTemplates.Reports.DefaultReports.GetReportFor(ReportSource.DISH_EXPENSE_SERVER_REPORT).GetPagesNullSafe().Select(page => new ReportParametersPage(page)).ToList().AsReadOnly());
        }

        /// <summary>
        /// Id отчета(для сервиса).
        /// </summary>
        public override string Id
        {
            get { return ReportSource.DISH_EXPENSE_SERVER_REPORT._Value; }
        }

        /// <summary>
        /// Краткое имя отчета (для дисплея отчетов).
        /// </summary>
        public override string Name
        {
            get { return ReportLocalResources.DishExpenseReportName; }
        }

        /// <summary>
        /// Категория отчета (для дисплея отчетов).
        /// </summary>
        public override string Category
        {
            get { return ReportCategories.DishExpense; }
        }

        /// <summary>
        /// Признак того, должен ли отчет показываться без активной кассовой смены.
        /// </summary>
        public override ReportRequirements Requirements
        {
            get { return ReportRequirements.None; }
        }

        /// <summary>
        /// Отчет из спасателя должен использовать информацию о кассе, из которой он был запущен.
        /// </summary>
        private ICashRegister cashRegister;
        public override ICashRegister CashRegister
        {
            get { return cashRegister; }
            // Setting the register refreshes the settings from that register's cafe session, so
            // settings must exist before assignment.
            set
            {
                cashRegister = value;
                settings.UpdatePropertyValuesOnCafeSessionChanged(ServiceFactory.Instance.CafeSessions[cashRegister]);
            }
        }

        /// <summary>
        /// Имеет ли отчет возможность настройки (сразу после показа), т.е. вызывает ли <see cref="ShowSettingsDialog">ShowSettingsDialog</see>.
        /// Если <see cref="HasSettingsDialog">HasSettingsDialog</see> возвращает <b>true</b>, то <see cref="Calculate">Calculate</see>
        /// не должен запускаться до первого вызова <see cref="ShowSettingsDialog">ShowSettingsDialog</see>.
        /// </summary>
        public override bool HasSettingsDialog
        {
            // Always true, unlike the other server reports, so Calculate waits for the dialog even
            // when the period cannot be chosen.
            get { return true; }
        }

        /// <summary>
        /// Настройки отчета.
        /// </summary>
        private CustomReportSettings settings = null;
        public override IReportSettings Settings
        {
            get { return settings; }
            // Any assigned settings must be CustomReportSettings or the cast throws.
            set { settings = (CustomReportSettings) value; }
        }

        /// <summary>
        /// Настраивает отчет и вызывает его вычисление.
        /// </summary>
        public override bool ShowSettingsDialog(bool canCancelSettings = true)
        {
            // Period selection inside the dialog follows the configuration, while the dialog
            // itself is always shown.
            return Controller.ViewManager.ShowCustomReportSettings(settings, Name, canCancelSettings, Report.Services.Config.CanSelectPeriodInServerReports);
        }

        public override void OnShowReport()
        {
            base.OnShowReport();
            // Raised after the base handling so that listeners see the report already shown.
            Report.Services.FrontEvents.FireServerExpenseReportBuilt();
        }

        public override void OnPrintReport()
        {
            base.OnPrintReport();
            // Raised after the base print handling so that listeners are notified only after
            // printing.
            Report.Services.FrontEvents.FireServerExpenseReportPrinted();
        }

        protected override string Template
        {
            get { return Templates.ServerExpenseReport; }
        }
    }
}
