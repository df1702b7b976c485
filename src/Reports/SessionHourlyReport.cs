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
    /// Отчет "Часовой отчет за смену".
    /// </summary>
    internal sealed class SessionHourlyReport : ReportWithTemplate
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
        public SessionHourlyReport()
        {
            // Parameters pages are taken from the default definition of the hourly shift report.
            // No pages gives empty settings.
            settings =
                new CustomReportSettings(
                    DefaultReports.GetReportFor(ReportSource.SESSION_HOURLY_REPORT)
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
                // Must stay equal to the id used in the constructor to load the matching default
                // definition.
                return ReportSource.SESSION_HOURLY_REPORT;
            }
        }

        /// <summary>
        /// Имя отчета.
        /// </summary>
        public override string Name
        {
            get
            {
                return ReportLocalResources.SessionHourlyReportName;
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
                // Requires HasPayIn, so the report is offered only when that condition holds.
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
                // Assigned before the refresh so the new register is visible through the getter
                // meanwhile.
                cashRegister = value;
                // Reloads parameter values from the register's current shift each time it is set,
                // replacing user edits.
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
                // The direct cast throws if the value is not a CustomReportSettings.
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
            // The dialog result tells the caller whether to go on building the report.
            return Controller.ViewManager.ShowCustomReportSettings(settings, Name, canCancelSettings);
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
                return Templates.SessionHourlyReport;
            }
        }
        #endregion
    }
}
