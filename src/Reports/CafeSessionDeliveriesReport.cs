/*
 * A delivery report for one cash register, printed from a template. Its custom settings start from
 * the parameter pages of the default delivery report definition, and the user can edit them in a
 * dialog. Each time the cash register is assigned, the setter looks up that register's cafe
 * session and refreshes the settings' property values from it. The report is visible only when
 * delivery is enabled in the configuration and the base visibility check also passes.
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
  sealed internal class CafeSessionDeliveriesReport : ReportWithTemplate {
    /// <summary>
    /// The default report definition for this source supplies the pages, read through
    /// GetPagesNullSafe. Each page is wrapped in a ReportParametersPage and the list is frozen
    /// read-only.
    /// </summary>
    private CustomReportSettings settings = new CustomReportSettings(
      DefaultReports.GetReportFor(ReportSource.DELIVERY_REPORT)
                    .GetPagesNullSafe().Select(page => new Brarovo.CashServer.Services.Data.Reports.ReportParametersPage(page)).ToList().AsReadOnly());
    private ICashRegister cashRegister;


    public override string Id {
      get {
        return ReportSource.DELIVERY_REPORT._Value;
      }
    }

    public override string Name {
      get {
        return ReportLocalResources.DeliveriesReportTitle;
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
        return Report.Services.Config.IsDeliveryEnabled && base.IsReportVisible;
      }
    }

    public override ICashRegister CashRegister {
      get {
        return cashRegister;
      }
      set {
        cashRegister = value;
        // Runs on every assignment, so the settings always follow the session of the register that
        // was assigned last.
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
        // The cast means any IReportSettings other than CustomReportSettings fails with
        // InvalidCastException.
        settings = (CustomReportSettings)value;
      }
    }

    public override bool ShowSettingsDialog(bool canCancelSettings = true) {
      // The dialog edits the settings field in place, and its boolean result is passed straight
      // back to the caller.
      bool result = Brarovo.Front.Controllers.Core.Controller.ViewManager.ShowCustomReportSettings(settings, Name, canCancelSettings, true);
      return result;
    }

    protected override string Template => Brarovo.Front.PrintTemplates.Reports.Templates.SessionDeliveriesReport;
  }
}
