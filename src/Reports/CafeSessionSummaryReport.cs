/*
 * A template-driven session summary report that requires an open session. Its identity, category
 * and requirements are fixed values, and template rendering comes from the base class. The full
 * session report embeds it as one chapter and prints ChapterName, not Name, as that chapter's
 * heading.
 */
using Brarovo.CashServer.Reports;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.ReportSettings.CustomReports;
using Brarovo.CashServer.Services.Data.Reports;
using Brarovo.Data;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.PrintTemplates.Reports;
using Brarovo.Framework.Common;
using Brarovo.Common.Extensions;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;

namespace Brarovo.Front.Main.Reports
{
  sealed internal class CafeSessionSummaryReport : ReportWithTemplate
  {
    public override string Id {
      get {
        return ReportSource.CAFE_SESSION_SUMMARY_REPORT._Value;
      }
    }

    public override string Name {
      get {
        return ReportLocalResources.CafeSessionSummaryReportName;
      }
    }

    /// <summary>
    /// Read by the composite session report as the centred heading above this report's body.
    /// </summary>
    public override string ChapterName
    {
      get
      {
        return ReportLocalResources.CafeSessionSummaryChapterName;
      }
    }

    public override string Category {
      get {
        return ReportCategories.CashRegister;
      }
    }

    public override ReportRequirements Requirements {
      get {
        return ReportRequirements.RequiresSession;
      }
    }

    protected override string Template => Brarovo.Front.PrintTemplates.Reports.Templates.CafeSessionSummaryReport;
  }
}
