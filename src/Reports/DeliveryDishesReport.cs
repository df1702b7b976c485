/*
 * A delivery-dishes report for one cash register, printed from a template. Its custom settings are
 * seeded from the parameter pages of the default delivery-dishes report definition and can be
 * edited in a dialog. Assigning a register stores it and refreshes the settings from that
 * register's current cafe session, so the settings match the last register assigned. Visibility
 * checks the base condition first and reads the delivery flag from the configuration only when
 * that check passes.
 */
using System.Linq;

using Brarovo.CashServer.Reports;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.ReportSettings.CustomReports;
using Brarovo.CashServer.Services.Data.Reports;
using Brarovo.Data;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.PrintTemplates.Reports;
using Brarovo.Common.Extensions;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;

namespace Brarovo.Front.Main.Reports {
  sealed internal class DeliveryDishesReport : ReportWithTemplate {
    /// <summary>
    /// Each page of the default definition, read through GetPagesNullSafe, is wrapped in a
    /// ReportParametersPage and kept in a read-only list.
    /// </summary>
    private CustomReportSettings settings = new CustomReportSettings(
      DefaultReports.GetReportFor(ReportSource.DELIVERY_DISHES_REPORT)
                    .GetPagesNullSafe().Select(page => new Brarovo.CashServer.Services.Data.Reports.ReportParametersPage(page)).ToList().AsReadOnly());
    private ICashRegister cashRegister;


    public override string Id {
      get {
        return ReportSource.DELIVERY_DISHES_REPORT._Value;
      }
    }

    public override string Name {
      get {
        return ReportLocalResources.DeliveryDishesReportTitle;
      }
    }

    public override string Category {
      get {
        return ReportCategories.CashRegister;
      }
    }

    public override ReportRequirements Requirements {
      get {
        return ReportRequirements.RequiresCashRegister;
      }
    }

    public override bool IsReportVisible {
      get {
        return base.IsReportVisible && Report.Services.Config.IsDeliveryEnabled;
      }
    }

    public override ICashRegister CashRegister {
      get {
        return cashRegister;
      }
      set {
        cashRegister = value;
        // The session is looked up by the newly assigned register on every set, including repeated
        // assignments of the same register.
        settings.UpdatePropertyValuesOnCafeSessionChanged(ServiceFactory.Instance.CafeSessions[cashRegister]);
      }
    }

    public override bool HasSettingsDialog {
      get {
        return true;
      }
    }

    public override IReportSettings Settings {
      get {
        return settings;
      }
      set {
        // Assigning any IReportSettings that is not a CustomReportSettings throws
        // InvalidCastException here.
        settings = (CustomReportSettings)value;
      }
    }

    public override bool ShowSettingsDialog(bool canCancelSettings = true) {
      // The settings object is edited in place, and the dialog's boolean result is returned to the
      // caller unchanged.
      bool result = Brarovo.Front.Controllers.Core.Controller.ViewManager.ShowCustomReportSettings(settings, Name, canCancelSettings, true);
      return result;
    }

    protected override string Template => Brarovo.Front.PrintTemplates.Reports.Templates.DeliveryDishesReport;
  }
}
