/*
 * Declares the server sales report as a template-based report whose settings come from the default
 * report's parameter pages. Assigning a cash register refreshes those settings from the cafe
 * session of that register.
 */
using System.Collections.Generic;
using Brarovo.CashServer.Reports;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.ReportSettings;
using Brarovo.CashServer.Services.Data.ReportSettings.CustomReports;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;
using Brarovo.CashServer.Services.Data.Reports;
using Brarovo.Data;
using Brarovo.Framework.Common;
using Brarovo.CashServer;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.PrintTemplates.Reports;
using System.Linq;
using Brarovo.CashServer.Services.Data.ReportSettings.CustomReports.Categories;
using Brarovo.Common.Extensions;

namespace Brarovo.Front.Main.Reports
{
    internal sealed class ServerSalesReport : ReportWithTemplate
    {
        private CustomReportSettings settings;
        private ICashRegister cashRegister;
        public ServerSalesReport() 
        {
            // Each default page is wrapped in a ReportParametersPage and stored as a read-only
            // list.
            settings = new CustomReportSettings(DefaultReports.GetReportFor(Data.ReportSource.SERVER_SALES_REPORT).GetPagesNullSafe().Select(page => new Brarovo.CashServer.Services.Data.Reports.ReportParametersPage(page)).ToList().AsReadOnly());
        }
        public override string Id { get { return Data.ReportSource.SERVER_SALES_REPORT._Value; } }
        public override string Name  { get { return ReportLocalResources.ServerSalesReportName; } }
        public override string Category { get { return ReportCategories.DishExpense; } }
        public override ReportRequirements Requirements { get { return ReportRequirements.None; } }
        public override ICashRegister CashRegister
        {
            get { return  cashRegister; }
            // The field is assigned first because the cafe session lookup indexes by cashRegister.
            set { cashRegister = value; settings.UpdatePropertyValuesOnCafeSessionChanged(CashServer.Services.ServiceFactory.Instance.CafeSessions[cashRegister]); }
        }
        public override bool HasSettingsDialog { get { return true; } }
        public override IReportSettings Settings
        {
            get { return settings; }
            set { settings = (CustomReportSettings)value; }
        }
        public override bool ShowSettingsDialog(bool canCancelSettings = true)
        {
            // Returns the dialog's own result, which is not checked here.
            return Controller.ViewManager.ShowCustomReportSettings(settings, Name, canCancelSettings, Services.Config.CanSelectPeriodInServerReports);
        }
        protected override string Template { get { return Templates.ServerSalesReport; } }
    }
}
