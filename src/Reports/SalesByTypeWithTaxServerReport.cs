using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Reports;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Core;
using Brarovo.CashServer.Services.Data.ReportSettings.CustomReports;
using Brarovo.CashServer.Services.Data.Reports;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;
using Brarovo.Common;
using Brarovo.CashServer.Services.Data;
using Brarovo.Data;
using Brarovo.Do;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Common.Extensions;
using Brarovo.Front.Binding;
using Brarovo.Front.Controllers.Core;
using Brarovo.Framework.Common;
using Brarovo.Front.Localization.Resources;
using Brarovo.Framework.Utils;
using Brarovo.Framework.Utils.Types;
using Brarovo.Front.Model;
using Brarovo.Front.PrintTemplates.Reports;
using Colors = System.Drawing.Color;
using Brarovo.CashServer.DataAccess.Config.Reports.Custom.Core;
using Brarovo.Front.Localization;
using Brarovo.Front.PrintTemplates;
using Brarovo.CashServer.Reports.ReportConfigurators;
using System.Windows;
using Brarovo.CashServer.Reports.Utils;

namespace Brarovo.Front.Main.Reports
{
    /// <summary>
    /// Отчет по продажам с разбивкой по типам продаж и с налоговой информацией
    /// </summary>
    internal sealed class SalesByTypeWithTaxServerReport : ReportWithTemplate
    {
        /// <summary>
        /// Settings start from the default report pages for this report; a report with no pages
        /// gets an empty settings list.
        /// </summary>
        public SalesByTypeWithTaxServerReport()
        {
            settings = new CustomReportSettings(Front.PrintTemplates.Reports.DefaultReports.GetReportFor(ReportSource.SALES_BY_TYPE_WITH_TAX_SERVER_REPORT).GetPagesNullSafe().Select(page => new ReportParametersPage(page)).ToList().AsReadOnly());
        }

        /// <summary>
        /// Id отчета(для сервиса).
        /// </summary>
        public override string Id
        {
            get { return ReportSource.SALES_BY_TYPE_WITH_TAX_SERVER_REPORT._Value; }
        }

        /// <summary>
        /// Краткое имя отчета (для дисплея отчетов).
        /// </summary>
        public override string Name
        {
            get { return ReportLocalResources.SalesByTypeWithTaxReportName; }
        }

        /// <summary>
        /// Категория отчета (для дисплея отчетов).
        /// </summary>
        public override string Category
        {
            get { return ReportCategories.Rescue; }
        }

        /// <summary>
        /// Признак того, должен ли отчет показываться без активной кассовой смены.
        /// </summary>
        public override ReportRequirements Requirements
        {
            // Available without an open shift, since it belongs to the rescue category.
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
            // settings must already exist before assignment.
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
            // The settings dialog is offered only when the configuration allows choosing a period
            // for server reports.
            get { return Report.Services.Config.CanSelectPeriodInServerReports; }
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
            // The last argument always allows the period to be chosen here, since the dialog is
            // only reached when that option is enabled.
            return Controller.ViewManager.ShowCustomReportSettings(settings, Name, canCancelSettings, true);
        }

        protected override string Template
        {
            get { return Templates.SalesByTypeWithTaxServerReport; }
        }
    }
}
