/*
 * Settings of the employee attendance report: the period, whether times are shown, and which
 * attendances that are still open or that cross the period's bounds it includes.
 */
using System;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;

namespace Brarovo.CashServer.Services.Data.ReportSettings
{
    public class EmployeeAttendanceReportSettings : IReportSettings
    {
        public DateTime DateBegin { get; set; }

        public DateTime DateEnd { get; set; }

        public bool ShowTime { get; set; }

        public bool IncludeOpenAttendances { get; set; }

        public bool IncludeAttendancesOpenedBeforePeriodBegin { get; set; }

        public bool IncludeAttendancesClosedAfterPeriodEnd { get; set; }
    }
}
