/*
 * Registers the "write-offs over a period" report in the front's report list with a fixed id, a
 * localized name, the dish-expense category and a print template for the base class to render. The
 * constructor builds editable settings from the default report definition. Assigning a cash
 * register refreshes those settings from that register's cafe session, and the settings dialog
 * then edits the same object. Unlike the session reports here, the dialog also receives a
 * configuration flag.
 */
namespace Brarovo.Front.Main.Reports
{
    using System.Collections.Generic;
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
    /// Отчет "Списания за период".
    /// </summary>
    public sealed class ServerWriteoffReport : ReportWithTemplate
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
        public ServerWriteoffReport()
        {
            // Each page of the default definition for this id is wrapped in a
            // ReportParametersPage; the resulting read-only list is what later session refreshes
            // and the dialog work on.
            settings =
                new CustomReportSettings(
                    DefaultReports.GetReportFor(ReportSource.SERVER_WRITEOFF_REPORT)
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
                // The same constant is used in the constructor to look up the default definition,
                // so the two stay in step.
                return ReportSource.SERVER_WRITEOFF_REPORT;
            }
        }

        /// <summary>
        /// Имя отчета.
        /// </summary>
        public override string Name
        {
            get
            {
                return ReportLocalResources.ServerWriteoffReportCaption;
            }
        }

        /// <summary>
        /// Категория отчета.
        /// </summary>
        public override string Category
        {
            get
            {
                // DishExpense here, while the other write-off report in this set is placed under
                // Special.
                return ReportCategories.DishExpense;
            }
        }

        /// <summary>
        /// Требования отчета к окружению.
        /// </summary>
        public override ReportRequirements Requirements
        {
            get
            {
                // None, unlike the session-based reports in this set, which all declare HasPayIn.
                return ReportRequirements.None;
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
                cashRegister = value;
                // The field is assigned before this call because it is the key into CafeSessions,
                // so parameter values follow the newly chosen register's session.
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
                // True tells callers to show the dialog before building the report.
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
                // The explicit cast throws InvalidCastException for any other IReportSettings
                // type, so only settings of the type this report creates can be assigned back.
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
            // The dialog edits the settings object in place and returns whether OK was pressed.
            // The fourth argument, read from configuration, is passed only by this report; the
            // session reports use the three-argument call.
            return Controller.ViewManager.ShowCustomReportSettings(
                settings,
                Name,
                canCancelSettings,
                Services.Config.CanSelectPeriodInServerReports);
        }

        #endregion

        #region Реализации не виртуальных абстрактных свойств и методов базового класса

        /// <summary>
        /// Шаблон для ctr (строится из темрлейта для стандартного бэкофис-отчета <see cref="DefaultReportBackTemplates.ServerWriteOffReport"/>).
        /// </summary>
        protected override string Template
        {
            get
            {
                // The template text comes from the shared Templates resource and is what the base
                // class renders.
                return Templates.ServerWriteoffReport;
            }
        }
        #endregion
    }
}
