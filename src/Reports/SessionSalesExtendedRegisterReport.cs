namespace Brarovo.Front.Main.Reports
{
    using Brarovo.CashServer.Reports;
    using Brarovo.CashServer.Services.Data.Reports;
    using Brarovo.CashServer.Services.ServiceHolders;
    using Brarovo.Data;
    using Brarovo.Front.Localization.Resources;
    using Brarovo.Front.PrintTemplates.Reports;

    /// <summary>
    /// Отчет "Расширенная сводка за смену".
    /// </summary>
    internal sealed class SessionSalesExtendedRegisterReport : ReportWithTemplate
    {
        /// <summary>
        /// Идентификатор отчета.
        /// </summary>
        public override string Id
        {
            get
            {
                // Has no settings field or dialog override, so the report relies entirely on the
                // base class for parameters.
                return ReportSource.CAFE_SESSION_SALES_EXTENDED_REGISTER_REPORT;
            }
        }

        /// <summary>
        /// Имя отчета.
        /// </summary>
        public override string Name
        {
            get
            {
                return ReportLocalResources.SessionSalesExctendedRegisterReportName;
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
                return ReportRequirements.HasPayIn;
            }
        }

        /// <summary>
        /// Виден ли отчет в меню.
        /// </summary>
        public override bool IsReportVisible
        {
            get
            {
                // Visibility is re-read from the active session's permissions on every access, so
                // it follows the user currently logged in.
                return ModelFactory.ActiveSession.CurrentUserPermissions.Contains(Permission.CAN_VIEW_REGISTER_EXT_REPORT);
            }
        }

        #region Реализации не виртуальных абстрактных свойств и методов базового класса

        /// <summary>
        /// Шаблон для ctr (строится из темрлейта для стандартного бэкофис-отчета <see cref="DefaultReportBackTemplates.SessionSalesExtendedRegisterReport"/>).
        /// </summary>
        protected override string Template
        {
            get
            {
                return Templates.SessionSalesExtendedRegisterReport;
            }
        }
        #endregion
    }
}
