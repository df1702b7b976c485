/*
 * Copies an attendance report's settings into editable properties, together with the report name
 * and flags saying whether the period can be chosen and whether the dialog can be cancelled.
 * CreateSettings builds new settings from the edited values, so the settings object passed in is
 * never written to.
 */
using System;
using Brarovo.CashServer.Services.Data.ReportSettings;

namespace Brarovo.Front.Model
{
    /// <summary>
    /// The attendance report's settings as its dialog edits them.
    /// </summary>
    public class EmployeeAttendanceReportSettingsModel
    {
        public EmployeeAttendanceReportSettingsModel(EmployeeAttendanceReportSettings settings, string reportName, bool canSelectPeriod, bool canCancel)
        {
            ReportName = reportName;
            CanSelectPeriod = canSelectPeriod;
            CanCancel = canCancel;
            DateBegin = settings.DateBegin;
            DateEnd = settings.DateEnd;
            ShowTime = settings.ShowTime;
            IncludeOpenAttendances = settings.IncludeOpenAttendances;
            IncludeAttendancesOpenedBeforePeriodBegin = settings.IncludeAttendancesOpenedBeforePeriodBegin;
            IncludeAttendancesClosedAfterPeriodEnd = settings.IncludeAttendancesClosedAfterPeriodEnd;
        }

        public string ReportName { get; }

        public bool CanSelectPeriod { get; }

        public bool CanCancel { get; }

        /// <summary>
        /// DateBegin and DateEnd are taken as given; nothing here checks their order.
        /// </summary>
        public DateTime DateBegin { get; set; }

        public DateTime DateEnd { get; set; }

        public bool ShowTime { get; set; }

        public bool IncludeOpenAttendances { get; set; }

        public bool IncludeAttendancesOpenedBeforePeriodBegin { get; set; }

        public bool IncludeAttendancesClosedAfterPeriodEnd { get; set; }

        /// <summary>
        /// Each call returns a new object. ReportName, CanSelectPeriod and CanCancel belong to the
        /// dialog and are not carried into it.
        /// </summary>
        public EmployeeAttendanceReportSettings CreateSettings()
        {
            return new EmployeeAttendanceReportSettings
            {
                DateBegin = DateBegin,
                DateEnd = DateEnd,
                ShowTime = ShowTime,
                IncludeOpenAttendances = IncludeOpenAttendances,
                IncludeAttendancesOpenedBeforePeriodBegin = IncludeAttendancesOpenedBeforePeriodBegin,
                IncludeAttendancesClosedAfterPeriodEnd = IncludeAttendancesClosedAfterPeriodEnd
            };
        }
    }
}
