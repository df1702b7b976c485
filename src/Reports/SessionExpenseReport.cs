namespace Brarovo.Front.Main.Reports
{
    using System.Linq;

    using Brarovo.CashServer.Reports;
    using Brarovo.CashServer.Services.Data;
    using Brarovo.CashServer.Services.Data.Reports;
    using Brarovo.CashServer.Services.Data.ReportSettings.CustomReports;
    using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;
    using Brarovo.CashServer.Services.Data.ReportSettings.QueryParameters;
    using Brarovo.CashServer.Services.ServiceHolders;
    using Brarovo.Common.Extensions;
    using Brarovo.Data;
    using Brarovo.Front.Controllers.Core;
    using Brarovo.Front.Localization.Resources;
    using Brarovo.Front.PrintTemplates.Reports;

    /// <summary>
    /// Отчет "Списания и скидки за смену".
    /// </summary>
    internal sealed class SessionExpenseReport : ReportWithTemplate
    {
        /// <summary>
        /// Настройки отчета.
        /// </summary>
        private CustomReportSettings settings;

        /// <summary>
        /// Касса.
        /// </summary>
        private ICashRegister cashRegister;

        /// <summary>
        /// Конструктор.
        /// </summary>
        public SessionExpenseReport()
        {
            // Parameters pages are copied from the default definition for the dish expense shift
            // report. A definition with no pages gives empty settings.
            settings =
                new CustomReportSettings(
                    DefaultReports.GetReportFor(ReportSource.DISH_EXPENSE_SESSION_REPORT)
                        .GetPagesNullSafe()
                        .Select(page => new ReportParametersPage(page))
                        .ToList()
                        .AsReadOnly());
        }

        #region Реализация абстрактных методов базового класса и переопределения виртуальных методов и свойств.

        /// <summary>
        /// Идентификатор отчета.
        /// </summary>
        public override string Id
        {
            get
            {
                // Must match the constant used in the constructor, or the settings come from
                // another report's definition.
                return ReportSource.DISH_EXPENSE_SESSION_REPORT;
            }
        }

        /// <summary>
        /// Имя отчета.
        /// </summary>
        public override string Name
        {
            get
            {
                return ReportLocalResources.SessionExpenseReportName;
            }
        }

        /// <summary>
        /// Категория отчета.
        /// </summary>
        public override string Category
        {
            get
            {
                return ReportCategories.CashRegister;
            }
        }

        /// <summary>
        /// Требования отчета к окружению.
        /// </summary>
        public override ReportRequirements Requirements
        {
            get
            {
                // Shown only where the HasPayIn requirement is met, like the other shift reports.
                return ReportRequirements.HasPayIn;
            }
        }

        /// <summary>
        /// Касса, на которую формируется отчет.
        /// </summary>
        public override ICashRegister CashRegister
        {
            get
            {
                return cashRegister;
            }

            set
            {
                // Stored first so CashRegister is already updated when the settings refresh reads
                // the session.
                cashRegister = value;
                // Rebinds the parameters to the current shift of this register on every
                // assignment, discarding earlier edits.
                settings.UpdatePropertyValuesOnCafeSessionChanged(ServiceFactory.Instance.CafeSessions[cashRegister]);
            }
        }

        /// <summary>
        /// Есть ли диалог ввода параметров отчета.
        /// </summary>
        public override bool HasSettingsDialog
        {
            get
            {
                return true;
            }
        }

        /// <summary>
        /// Параметры отчета.
        /// </summary>
        public override IReportSettings Settings
        {
            get
            {
                return settings;
            }

            set
            {
                // Throws InvalidCastException if given any settings type other than
                // CustomReportSettings.
                settings = (CustomReportSettings) value;
            }
        }

        /// <summary>
        /// Метод, отображающий диалоговое окно ввода параметров отчета.
        /// </summary>
        /// <returns>
        /// Нажата ли кнопка "ОК".
        /// </returns>
        public override bool ShowSettingsDialog(bool canCancelSettings = true)
        {
            // No period-selection flag is passed, so the dialog keeps its default for shift-bound
            // reports.
            return Controller.ViewManager.ShowCustomReportSettings(settings, Name, canCancelSettings);
        }


        /// <summary>
        /// Событие, вызывающееся после построения отчета.
        /// </summary>
        public override void OnShowReport()
        {
            // Base handling runs first, then the report-built event fires for subscribers.
            base.OnShowReport();
            Services.FrontEvents.FireServerExpenseReportBuilt();
        }

        /// <summary>
        /// Событие, вызывающется после печати отчета на кассовом сервере. Переопределить в дочерних классах.
        /// </summary>
        public override void OnPrintReport()
        {
            // The printed event fires only after the base print handling has finished.
            base.OnPrintReport();
            Services.FrontEvents.FireServerExpenseReportPrinted();
        }
        #endregion

        #region Реализации не виртуальных абстрактных свойств и методов базового класса

        /// <summary>
        /// Шаблон для ctr (строится из темрлейта для стандартного бэкофис-отчета <see cref="DefaultReportBackTemplates.SessionSalesReport"/>).
        /// </summary>
        protected override string Template
        {
            get
            {
                return Templates.SessionExpenseReport;
            }
        }
        #endregion
    }
}
