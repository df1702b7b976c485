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
    /// Отчет "Продажи блюд за смену".
    /// </summary>
    internal sealed class SessionSalesReport : ReportWithTemplate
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
        public SessionSalesReport()
        {
            // Parameters pages are copied from the default sales shift report definition. A
            // definition with no pages leaves the settings empty.
            settings =
                new CustomReportSettings(
                    DefaultReports.GetReportFor(ReportSource.SESSION_SALES_REPORT)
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
                // Used as the lookup key in the constructor too, so keep both in step.
                return ReportSource.SESSION_SALES_REPORT;
            }
        }

        /// <summary>
        /// Имя отчета.
        /// </summary>
        public override string Name
        {
            get
            {
                return ReportLocalResources.SalesReportName;
            }
        }

        /// <summary>
        /// Наименование раздела в котором, располагается отчет.
        /// </summary>
        public override string ChapterName
        {
            get
            {
                // The only report here that overrides ChapterName, which groups it in its own menu
                // section.
                return ReportLocalResources.DishSalesReportChapterName;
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
                // Offered only when the HasPayIn requirement is satisfied.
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
                // Set before the settings refresh so the getter reflects the new register.
                cashRegister = value;
                // Each assignment pulls the register's current shift into the parameters and
                // overwrites earlier values.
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
                // A non-CustomReportSettings value makes this cast throw.
                settings = (CustomReportSettings)value;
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
            // No period flag is passed, so the period stays tied to the shift.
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
                return Templates.SessionSalesReport;
            }
        }
        #endregion
    }
}
