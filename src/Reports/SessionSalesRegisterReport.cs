namespace Brarovo.Front.Main.Reports
{
    using Brarovo.CashServer.Reports;
    using Brarovo.CashServer.Services.Data.Reports;
    using Brarovo.Data;
    using Brarovo.Front.Localization.Resources;
    using Brarovo.Front.PrintTemplates.Reports;

    /// <summary>
    /// Отчет "Сводка за смену".
    /// </summary>
    internal sealed class SessionSalesRegisterReport : ReportWithTemplate
    {
        /// <summary>
        /// Идентификатор отчета.
        /// </summary>
        public override string Id
        {
            get
            {
                // Has no parameters dialog of its own, so whatever the base class supplies is
                // used.
                return ReportSource.CAFE_SESSION_SALES_REGISTER_REPORT;
            }
        }

        /// <summary>
        /// Имя отчета.
        /// </summary>
        public override string Name
        {
            get
            {
                return ReportLocalResources.SessionSalesRegisterReportName;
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
                // Requires HasPayIn like the other shift reports.
                return ReportRequirements.HasPayIn;
            }
        }

        #region Реализации не виртуальных абстрактных свойств и методов базового класса

        /// <summary>
        /// Шаблон для ctr (строится из темрлейта для стандартного бэкофис-отчета <see cref="DefaultReportBackTemplates.SessionSalesRegisterReport"/>).
        /// </summary>
        protected override string Template
        {
            get
            {
                return Templates.SessionSalesRegisterReport;
            }
        }
        #endregion
    }
}
