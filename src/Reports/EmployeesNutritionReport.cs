/*
 * Builds the employee free-food report for the current cash session of the report's cash register.
 * Calculate collects the session's closed orders that were written off to the employees' free-food
 * account or a direct child of it, and groups them by the employee on the write-off. When the
 * server connection is up, it also requests attendance data for the same interval into a shared
 * attendances model. GetBodyMarkup then renders one block per employee, with worked time, dishes
 * and a total, and ends with a grand total; it needs a prior Calculate, or it shows the
 * "unavailable" text.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Brarovo.Common;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.PaymentSystem;
using Brarovo.CashServer.Reports;
using Brarovo.CashServer.Services.Core;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Data.Reports;
using Brarovo.Data;
using Brarovo.Framework.Common.Print.Tags.Xml;
using Brarovo.Front.Binding;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;
using Brarovo.Front.Controllers;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.Model.Dto;
using Brarovo.Front.PrintTemplates;
using Brarovo.Framework.Common;
using Brarovo.Front.Common.ValueConverters;

namespace Brarovo.Front.Main.Reports
{
    /// <summary>
    /// Отчет по питанию сотрудников для печати с фронта.
    /// </summary>
    internal sealed class EmployeesNutritionReport : RegularReport
    {
        /// <summary>
        /// Attendance model written through the UI dispatcher in Calculate's callbacks and read in
        /// GetBodyMarkupImpl, which also runs on the dispatcher.
        /// </summary>
        private readonly IEmployeesAttendancesModel employeeAttendances = ModelFactory.GetEmployeesAttendances();
        private readonly TimeSpanToStringConverter spanConverter = new TimeSpanToStringConverter();
        private EmployeesNutritionReportData reportData;
        /// <summary>
        /// Chooses whether the worked-time column is filled and whether the footer asks for a
        /// server connection.
        /// </summary>
        private bool attendanceWasReceived;
        /// <summary>
        /// Session start rounded to minutes; it is both the start of the attendance interval and
        /// the cutoff below which GetTotalTimeString counts no time.
        /// </summary>
        private DateTime dateBegin;
        private DateTime dateEnd;
        /// <summary>
        /// Single placeholder key for write-offs without an employee; grouping, filtering and
        /// ordering compare against this same reference.
        /// </summary>
        private static readonly IUser withoutUser = new User { NameValue = ReportLocalResources.WithoutUserAuthorization };

        /// <summary>
        /// Проверяет наличие соединения с сервером.
        /// </summary>
        private static bool IsSucessfullyConnectedToServer()
        {
            return Services.RmsConnection.ConnectionStatus == ConnectionStatus.Ok;
        }

        /// <summary>
        /// Id отчета(для сервиса).
        /// </summary>
        public override string Id
        {
            get { return ReportSource.EMPLOYEES_NUTRITION_REPORT._Value; }
        }

        /// <summary>
        /// Краткое имя отчета (для дисплея отчетов).
        /// </summary>
        public override string Name
        {
            get { return ReportLocalResources.EmployeesNutritionReportTitle; }
        }

        /// <summary>
        /// Категория отчета (для дисплея отчетов).
        /// </summary>
        public override string Category
        {
            get { return ReportCategories.Special; }
        }

        /// <summary>
        /// Признак того, должен ли отчет показываться без активной кассовой смены.
        /// </summary>
        public override ReportRequirements Requirements
        {
            get { return ReportRequirements.RequireCashShift; }
        }

        /// <summary>
        /// Вычисляет отчет перед показом/печатью.
        /// </summary>
        public override void Calculate()
        {
            base.Calculate();

            var currentSession = Services.CafeSessions[CashRegister];
            // With no session, reportData is left as it was, so a report never calculated still
            // shows the "unavailable" text.
            if (currentSession == null)
                return;

            dateBegin = currentSession.OpenDate.RoundToMinutes(true);
            dateEnd = DateTime.Now.RoundToMinutes(false);

            var interval = ModelFactory.GetArbitraryAttendancesTimeInterval(dateBegin, dateEnd);
            var users = Services.ServerEntities.GetAll<IUser>(u => u.IsEmployee);
            if (IsSucessfullyConnectedToServer())
            {
                // The success callback stores attendances and schedule and sets the flag; the
                // failure callback stores empty data for the interval, clears the flag and logs
                // the exception.
                new TimeManagementServerDataAccessor(false).GetAllTimeManagementData(
                    interval,
                    (attendances, schedule) =>
                    {
                        UiDispatcher.Execute(
                            () =>
                                employeeAttendances.SetData(interval,
                                    users, attendances, schedule));
                        attendanceWasReceived = true;
                    },
                    e =>
                    {
                        UiDispatcher.Execute(() => employeeAttendances.SetEmptyData(interval));
                        attendanceWasReceived = false;
                        Log.Error("Receiving attendances data failed.", e);
                    });
            }
            else
                attendanceWasReceived = false;

            List<IBaseOrder> tmpOrders = new List<IBaseOrder>();
            foreach (var order in currentSession.GetClosedOrders())
            {
                // True only when the order has close info and was closed as a write-off.
                bool nullWriteoff = order.CloseInfo != null && order.CloseInfo.IsWriteoff;
                if (!nullWriteoff)
                    continue;
                var account = (order.CloseInfo.WriteoffType as WriteoffPaymentType)?.Account;
                var writeoff =
                    Services.Config
                        .CafeSetup.Instance.ChartOfAccounts.EmployeesFreeFood;
                // Keeps the order only if the write-off account is the free-food account or its
                // immediate parent is; a grandchild account is skipped, and so is a payment type
                // that is not a WriteoffPaymentType, because its account is null.
                if ((account == null || account != writeoff) && (account?.Parent == null || account.Parent != writeoff))
                    continue;
                tmpOrders.Add(order);
            }

            // Groups not keyed by the placeholder are kept only if the user is an employee;
            // ordering by "key is not the placeholder" sorts false first, so the no-employee group
            // comes first, then the others by name.
            var result = tmpOrders.GroupBy(GetWriteoffItemEmployee).Where(g => g.Key == withoutUser || g.Key.IsEmployee)
                .OrderBy(ord => ord.Key != withoutUser).ThenBy(ord => ord.Key.Name);

            reportData = new EmployeesNutritionReportData();
            reportData.AddRange(result);
        }
        private static IUser GetWriteoffItemEmployee(IBaseOrder order)
        {
            // The direct cast requires the write-off item to be a WriteoffPaymentItem, otherwise
            // it throws; a null employee maps to the placeholder.
            return ((WriteoffPaymentItem)order.CloseInfo.WriteoffItem).Employee ?? withoutUser;
        }
        /// <summary>
        /// Строит верстку отчёта.
        /// </summary>
        public override object GetBodyMarkup()
        {
            if (reportData == null)
                return new Center(ReportLocalResources.UnaccessibleReport);

            // Runs on the UI dispatcher, the same context that filled employeeAttendances.
            return UiDispatcher.Execute(GetBodyMarkupImpl);
        }
        private object GetBodyMarkupImpl()
        {
            Cells contentCells = new Cells();

            contentCells.Add(new TextCell(ReportLocalResources.EmployeeName), new TextCell(ReportLocalResources.SessionInHoursAndMinutes));
            contentCells.Add(new TextCell(ReportLocalResources.Dishes), new TextCell(ReportLocalResources.AmountXPrice));
            contentCells.Add(PrintUtils.NewLineRow());

            foreach (var user in reportData.Employees)
            {
                contentCells.Add(new TextCell(user.Name));
                if (attendanceWasReceived)
                {
                    var attendanceData =
                        employeeAttendances.Employees.FirstOrDefault(em => em.Id == user.Id);
                    contentCells.Add(new TextCell(GetTotalTimeString(attendanceData)));
                }
                else
                    contentCells.Add(new Cell());
                // Dishes are listed by name, indented with four spaces, each with amount and fixed
                // price.
                foreach (var item in reportData.Items[user].OrderBy(d => d.Dish.Name))
                {
                    contentCells.Add(new Cell($"    {item.Dish.Name}"));
                    contentCells.Add(PrintUtils.NewAmountAndPriceCell(item.Amount, item.FixedPrice));
                }
                contentCells.Add(new TextCell(ReportLocalResources.Total));
                contentCells.Add(PrintUtils.NewPriceCell(reportData.GetReportSum(user)));
                contentCells.Add(new LineCell(" "));
            }
            contentCells.Add(new TextCell(ReportLocalResources.TotalByWholeReport));
            contentCells.Add(PrintUtils.NewPriceCell(reportData.GetReportSum()));
            contentCells.Add(new LineCell(" "));
            // The last element is null when attendance was received, so the connection notice
            // appears only without attendance data.
            return new object[]
                {
                    new Line(),
                    new Table(new Columns(new Column(AlignAttr.Left), new Column(AlignAttr.Right, new AutoWidthAttr())), contentCells),
                    new Left(ReportLocalResources.EmployeeNutrionReportAsterisk),
                    attendanceWasReceived ? null : new Center(ReportLocalResources.NeedConnectForGettingAttendances)
                };
        }

        private string GetTotalTimeString(IEmployeeModel model)
        {
            if (model == null)
                return string.Empty;
            // True when any attendance lacks a confirmed length, whether Confirmed or its Length
            // is null; the time string then gets a trailing asterisk.
            var isCalculationFinish =
                model.Attendances.FirstOrDefault(am => am.Confirmed?.Length == null) != null;

            // Each attendance contributes, in priority order: its confirmed length if it began at
            // or after dateBegin; otherwise, for a non-hand-made one starting at or after
            // dateBegin, its effective length or, if that is open, the time from its start to
            // CurrentDateTime; otherwise zero. Example: session opened at 10:00, an open automatic
            // attendance began at 11:00, now 13:30, so it adds 2h30m.
            TimeSpan totalTime = TimeSpan.FromMilliseconds(model.Attendances.Sum(attendanceModel =>
                {
                    if (attendanceModel.Confirmed?.Length != null
                        && attendanceModel.Confirmed.Begin >= dateBegin)
                        return attendanceModel.Confirmed.Length.Value.TotalMilliseconds;
                    if (!attendanceModel.IsHandMade
                        && attendanceModel.Effective.Length != null
                        && attendanceModel.Effective.Begin >= dateBegin)
                        return attendanceModel.Effective.Length.Value.TotalMilliseconds;
                    return !attendanceModel.IsHandMade
                                && attendanceModel.Effective.Begin >= dateBegin
                               ? (CurrentDateTime - attendanceModel.Effective.Begin).TotalMilliseconds
                               : .0;
                }));

            // The converter's result is cast straight to string before the asterisk is appended.
            var total = new StringBuilder((string)spanConverter.Convert(totalTime, null, null, null));
            if (isCalculationFinish)
                total.Append("*");
            return total.ToString();
        }
    }
}
