using Brarovo.CashServer.Services.Data.ReportSettings;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    public interface IViewManager
    {
        /// <summary>
        /// Shows the employee attendance report's settings dialog; gives the new settings, or null
        /// when it was cancelled.
        /// </summary>
        EmployeeAttendanceReportSettings ShowEmployeeAttendancesReportSettings(EmployeeAttendanceReportSettings settings, string reportName, bool canSelectPeriod, bool canCancelSettings);
    }
}
