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
using Colors = System.Drawing.Color;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;
using Brarovo.CashServer.Services.Data;
using Brarovo.Front.Localization;
using Brarovo.Front.PrintTemplates;
using Brarovo.Framework.Common;
using Brarovo.CashServer.Reports.Utils;

namespace Brarovo.Front.Main.Reports
{
    /// <summary>
    /// Отчет по продажам внутри смены с разбивкой по типам продаж и с налоговой информацией
    /// </summary>
    internal sealed class SalesByTypeWithTaxSessionReport : ReportWithTemplate
    {
        /// <summary>
        /// Id отчета(для сервиса).
        /// </summary>
        public override string Id
        {
            get { return ReportSource.SALES_BY_TYPE_WITH_TAX_SESSION_REPORT._Value; }
        }

        /// <summary>
        /// Краткое имя отчета (для дисплея отчетов).
        /// </summary>
        public override string Name
        {
            get { return ReportLocalResources.SalesByTypeWithTaxSessionReportName; }
        }

        /// <summary>
        /// Категория отчета (для дисплея отчетов).
        /// </summary>
        public override string Category
        {
            get { return ReportCategories.CashRegister; }
        }

        /// <summary>
        /// Признак того, должен ли отчет показываться без активной кассовой смены.
        /// </summary>
        public override ReportRequirements Requirements
        {
            // Hidden unless a cash shift is open.
            get { return ReportRequirements.RequireCashShift; }
        }

        protected override string Template
        {
            get { return Templates.SalesByTypeWithTaxSessionReport; }
        }
    }
}
