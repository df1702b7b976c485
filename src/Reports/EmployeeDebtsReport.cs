namespace Brarovo.Front.Main.Reports
{
    using System.Linq;

    using Brarovo.CashServer.Reports;
    using Brarovo.CashServer.Services.Data;
    using Brarovo.CashServer.Services.Data.Reports;
    using Brarovo.CashServer.Services.Data.ReportSettings.CustomReports;
    using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;
    using Brarovo.CashServer.Services.ServiceHolders;
    using Brarovo.Common.Extensions;
    using Brarovo.Data;
    using Brarovo.Front.Controllers.Core;
    using Brarovo.Front.Localization.Resources;
    using Brarovo.Front.PrintTemplates.Reports;

    /// <summary>
    /// Отчет "Ведомость расчетов с сотрудниками за период".
    /// </summary>
    internal sealed class EmployeeDebtsReport : ReportWithTemplate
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
        public EmployeeDebtsReport()
        {
            // Parameters pages come from the default employee debts definition. No pages means
            // empty settings.
            settings =
                new CustomReportSettings(
                    DefaultReports.GetReportFor(ReportSource.EMPLOYEE_DEBTS_REPORT)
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
                // Must match the id passed to the definition lookup in the constructor.
                return ReportSource.EMPLOYEE_DEBTS_REPORT;
            }
        }

        /// <summary>
        /// Имя отчета.
        /// </summary>
        public override string Name
        {
            get
            {
                return ReportLocalResources.EmployeeDebtsReportName;
            }
        }

        /// <summary>
        /// Категория отчета.
        /// </summary>
        public override string Category
        {
            get
            {
                // Grouped under Special with the shift write-off report.
                return ReportCategories.Special;
            }
        }

        /// <summary>
        /// Требования отчета к окружению.
        /// </summary>
        public override ReportRequirements Requirements
        {
            get
            {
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
                // Stored first so the getter returns the new register during the refresh.
                cashRegister = value;
                // The parameters are re-derived from the register's current shift on each
                // assignment, replacing earlier user edits.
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
                // The cast fails with an exception for settings of any other type.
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
            // No period flag is passed, so the dialog's default behaviour applies.
            return Controller.ViewManager.ShowCustomReportSettings(settings, Name, canCancelSettings);
        }

        #endregion

        #region Реализации не виртуальных абстрактных свойств и методов базового класса

        /// <summary>
        /// Шаблон для ctr (строится из темрлейта для стандартного бэкофис-отчета <see cref="DefaultReportBackTemplates.EmployeeDebtsReport"/>).
        /// </summary>
        protected override string Template
        {
            get
            {
                return Templates.EmployeeDebtsReport;
            }
        }
        #endregion
    }
}
