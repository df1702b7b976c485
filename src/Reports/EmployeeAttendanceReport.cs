/*
 * Builds a printable attendance report that lists, for each employee and role, the attendances in
 * the selected period, with an accounted-time total per group and a signature block at the end.
 * Calculate fills the attendance model from the server when the report was made with the
 * parameterless constructor; its error callback sets failed. GetBodyMarkup then reads that model
 * through GetReportData, which filters and groups attendances by the current settings.
 * GetEmployeeMarkup and GetEmployeeTableCells turn each group into markup. The markup is built
 * inside UiDispatcher.Execute, as are both model updates in Calculate.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Xml.Linq;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;
using Brarovo.Common.Extensions;
using Brarovo.CashServer.Reports;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.ReportSettings;
using Brarovo.Data;
using Brarovo.Front.Common;
using Brarovo.Front.Controllers;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Localization.Resources;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.CashServer.Services.Data.ReportSettings.Interfaces;
using Brarovo.CashServer.Services.Data.Reports;
using Brarovo.Front.Common.ValueConverters;
using Column = Brarovo.Framework.Common.Print.Tags.Xml.Column;
using Pair = Brarovo.Framework.Common.Print.Tags.Xml.Pair;

namespace Brarovo.Front.Main.Reports
{
    public sealed partial class EmployeeAttendanceReport : RegularReport
    {
        /// <summary>
        /// Set by the error callback in Calculate; while true, the body is an error message instead
        /// of the report.
        /// </summary>
        private bool failed;
        /// <summary>
        /// Default settings used until a settings dialog or the Settings setter replaces them.
        /// </summary>
        private EmployeeAttendanceReportSettings settings = new EmployeeAttendanceReportSettings {ShowTime = true};

        private readonly IEmployeesAttendancesModel employeeAttendances;
        private readonly TimeSpanToStringConverter spanConverter = new TimeSpanToStringConverter();
        /// <summary>
        /// True only for the parameterless constructor; Calculate fetches server data only when it
        /// is set.
        /// </summary>
        private readonly Boolean isServerReport;

        /// <summary>
        /// Server variant: takes its model from the model factory and marks itself as a server
        /// report.
        /// </summary>
        public EmployeeAttendanceReport() : this(CashServer.Reports.Report.ModelFactory.GetEmployeesAttendances())
        {
            isServerReport = true;
        }

        /// <summary>
        /// The model passed here is read as is; Calculate only runs base.Calculate for this
        /// variant, since isServerReport stays false.
        /// </summary>
        public EmployeeAttendanceReport(IEmployeesAttendancesModel employeesAttendancesModel)
        {
            employeeAttendances = employeesAttendancesModel;
        }

        public override string Id { get { return Data.ReportSource.EMPLOYEES_ATTENDANCES_REPORT._Value; } }
        public override string Name { get { return ReportLocalResources.EmployeeAttendanceReportName; } }
        public override string Category { get { return ReportCategories.Special; } }
        public override ReportRequirements Requirements { get { return ReportRequirements.None; } }
        public override Boolean HasSettingsDialog { get { return true; } }

        public override IReportSettings Settings
        {
            get { return settings; }
            // The cast throws InvalidCastException if given settings of another type.
            set { settings = (EmployeeAttendanceReportSettings)value; }
        }

        public override void Calculate()
        {
            base.Calculate();
            if (!isServerReport) return;
            // Cleared before each fetch so an earlier failure does not hide a later successful
            // run.
            failed = false;
            var users = Services.ServerEntities.GetAll<IUser>(u => u.IsEmployee);
            IAttendancesTimeIntervalModel timeInterval = ModelFactory.GetArbitraryAttendancesTimeInterval(settings.DateBegin, settings.DateEnd);
            new TimeManagementServerDataAccessor(false).GetAllTimeManagementData(timeInterval, (attendances, schedule) =>
            {
                UiDispatcher.Execute(() => employeeAttendances.SetData(timeInterval, users, attendances, schedule));
            }, e =>
            {
                UiDispatcher.Execute(() => employeeAttendances.SetEmptyData(timeInterval));
                Log.Error("Receiving attendances data failed.", e);
                failed = true;
            }
                );
        }

        /// <summary>
        /// Drops employees without attendances. It keeps an attendance only if it is closed or
        /// IncludeOpenAttendances is set, and it passes AttendanceFilterPredicate. It then drops
        /// employees left with none and splits the rest by role. For example, an employee with a
        /// closed cashier shift and a closed waiter shift gives two triplets. Results are ordered
        /// by employee name, then role name, with a null role counted as an empty string so it
        /// sorts first. The filters read settings each time the result is enumerated.
        /// </summary>
        private IEnumerable<Triplet<IEmployeeModel, IRole, IEnumerable<IAttendanceModel>>> GetReportData()
        {
            return employeeAttendances.Employees.Where(delegate (IEmployeeModel emp)
            {
                return emp.Attendances.Count > 0;
            }).ToDictionary(delegate (IEmployeeModel emp)
            {
                return emp;
            }, delegate (IEmployeeModel emp)
            {
                return (from att in emp.Attendances where settings.IncludeOpenAttendances || !att.IsOpen select att).Where(AttendanceFilterPredicate);
            }).Where(delegate (KeyValuePair<IEmployeeModel, IEnumerable<IAttendanceModel>> keyValue)
            {
                return keyValue.Value.Any<IAttendanceModel>();
            }).SelectMany(delegate (KeyValuePair<IEmployeeModel, IEnumerable<IAttendanceModel>> keyValue)
            {
                return from @group in keyValue.Value.GroupBy(delegate (IAttendanceModel attendance)
                                                            {
                                                                return attendance.Role;
                                                            })
                       select Tuples.Triplet<IEmployeeModel, IRole, IEnumerable<IAttendanceModel>>(keyValue.Key, @group.Key, @group.AsEnumerable<IAttendanceModel>());
            }).OrderBy(delegate (Triplet<IEmployeeModel, IRole, IEnumerable<IAttendanceModel>> item)
            {
                return item.First.Name;
            }).ThenBy(delegate (Triplet<IEmployeeModel, IRole, IEnumerable<IAttendanceModel>> item)
            {
                var role = item.Second;
                return (((role != null) ? role.Name : null) ?? string.Empty);
            });
        }

        public override object GetBodyMarkup()
        {
            return UiDispatcher.Execute(GetBodyReportImpl);
        }

        private object GetBodyReportImpl()
        {
            // A failed fetch replaces the whole body, including the signature block.
            if (failed) return GetErrorReportMarkup(ReportLocalResources.UnaccessibleReport);

            // Materialised once, so the filters and grouping run a single time per render.
            var data = GetReportData().ToList();
            var user = ModelFactory.ActiveSession.LastUser;
            // Layout: a column header, one block per employee and role, then a two-column table
            // with the responsible user (empty if there is no last user), two zero-width cells, a
            // dash line and the signature label.
            return new object[]
            {
                new Line(),
                new Left(ReportLocalResources.EmployeeName),
                new Pair(ReportLocalResources.AttendanceTimeHeader, ReportLocalResources.AttendanceAccountedHeader),
                new Line(),
                data.Select(GetEmployeeMarkup).ToList(),
                new Np(), 
                new Table(new Columns(new ColumnBase[]
                { 
                    new Column(AlignAttr.Right),
                    new Column(AlignAttr.Right),
                }), new Cells(new object[]
                { 
                    new TextCell(ReportLocalResources.ResponsibleUser),
                    new TextCell(user?.Name ?? String.Empty),
                    new Cell(new ColSpanAttr(0), new Np()),
                    new Cell(new ColSpanAttr(0), new Np()),
                    new LineCell("-"),
                    new TextCell( ReportLocalResources.UserSignature)
                })),
                new Np(),
                new Np(),
                new Np(),
            };
        }

        /// <summary>
        /// Yields nothing, so the report has no footer.
        /// </summary>
        protected override IEnumerable<XElement> GetFooterMarkup()
        {
            yield break;
        }

        /// <summary>
        /// Cell order is the cells of every attendance in turn, then a zero-width cell, the total
        /// label and the sum of AccountedTime over the same attendances.
        /// </summary>
        private Cells GetEmployeeTableCells(IEnumerable<IAttendanceModel> attendances){

            return new Cells(new object[]
                    {
                        attendances.SelectMany(GetAttendanceCells),
                        new Cell(new ColSpanAttr(0), new Np()),//нулевая ширина для центрирования дальнейшей суммы
                        new TextCell(ReportLocalResources.AttendanceAccountedTotal),
                        new TextCell(SpanToString(attendances.Select(a => a.AccountedTime).Sum()))
                    });
        }

        /// <summary>
        /// Excludes an attendance that began before DateBegin unless
        /// IncludeAttendancesOpenedBeforePeriodBegin is set. It also excludes one that ended after
        /// DateEnd unless IncludeAttendancesClosedAfterPeriodEnd is set. An attendance with no end
        /// always passes the second check.
        /// </summary>
        private Boolean AttendanceFilterPredicate(IAttendanceModel attendance)
        {
            if (!settings.IncludeAttendancesOpenedBeforePeriodBegin && attendance.Confirmed.Begin < settings.DateBegin) return false;
            if (!settings.IncludeAttendancesClosedAfterPeriodEnd && attendance.Confirmed.End.HasValue &&
                attendance.Confirmed.End.Value > settings.DateEnd)
                return false;
            return true;
        }

        /// <summary>
        /// A leading asterisk marks a begin earlier than DateBegin.
        /// </summary>
        private String BeginTimeToString(DateTime date)
        {
            return date < settings.DateBegin
                ? "*" + TimeToString(date)
                : TimeToString(date);
        }

        /// <summary>
        /// A missing end gives the NoDate resource text; a trailing asterisk marks an end later
        /// than DateEnd.
        /// </summary>
        private String EndTimeToString(DateTime? date)
        {
            if (!date.HasValue) return AttendanceLocalResources.NoDate;
            return date.Value > settings.DateEnd
                ? TimeToString(date.Value) + "*"
                : TimeToString(date.Value);
        }

        private static String TimeToString(DateTime date)
        {
            // Day, month, two-digit year and 24-hour time, for example 05.03.24 14:30.
            return date.ToString("dd.MM.yy HH:mm");
        }

        private String SpanToString(TimeSpan span)
        {
            // The converter is called with null target type, parameter and culture, and its result
            // is cast to string.
            return (String)spanConverter.Convert(span, null, null, null);
        }

        private XElement GetErrorReportMarkup(string message)
        {
            return new Doc(FormatterAttr.Split,
                new Center(Name),
                new Np(),
                new Center(message));
        }

        /// <summary>
        /// A null result from the dialog means cancel: it returns false and keeps the current
        /// settings.
        /// </summary>
        public override Boolean ShowSettingsDialog(Boolean canCancelSettings = true)
        {
            var newSettings = Controller.ViewManager.ShowEmployeeAttendancesReportSettings(settings, Name, Services.Config.CanSelectPeriodInServerReports, canCancelSettings);
            if (newSettings == null) return false;
            Settings = newSettings;
            return true;
        }

        /// <summary>
        /// The heading is the employee name, with the role name in parentheses when there is a
        /// role. The table that follows has a left-aligned column and an auto-width right-aligned
        /// column.
        /// </summary>
        private XElement[] GetEmployeeMarkup(Triplet<IEmployeeModel, IRole, IEnumerable<IAttendanceModel>> item)
        {
            return new XElement[]
            {
                (item.Second == null) ? new Left(item.First.Name) : new Left(item.First.Name + " (" + item.Second.Name + ")"),
                new Table(new Columns(new ColumnBase[]{
                    new Column(AlignAttr.Left), 
                    new Column(AlignAttr.Right, new AutoWidthAttr()), 
                }), GetEmployeeTableCells(item.Third)),
                new Br(),
                new Line()
            };
        }
    }
}
