/*
 * Builds one employee entry per user from raw attendances and shifts, grouping both by user id,
 * and records the interval they were read for. Each employee's attendances are sorted by begin
 * time and share one list of that user's shifts. SetEmptyData records a new interval with no
 * employees.
 */
using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.TimeManagement.TimeManagementMembersAttendance;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;

namespace Brarovo.Front.Model
{
    public class EmployeesAttendancesModel : IEmployeesAttendancesModel
    {
        public IReadOnlyList<IEmployeeModel> Employees { get; private set; } = new List<IEmployeeModel>();

        /// <summary>
        /// The interval the attendances were last set for; null before they are.
        /// </summary>
        public IAttendancesTimeIntervalModel TimeInterval { get; private set; }

        public void SetData(IAttendancesTimeIntervalModel interval, IEnumerable<IUser> users, IEnumerable<Attendance> attendances, IEnumerable<ScheduleItem> schedule)
        {
            var attendancesByUser = attendances.ToLookup(attendance => attendance.UserId);
            var shiftsByUser = schedule.ToLookup(shift => shift.UserId);
            TimeInterval = interval;
            // A user with no attendances still gets an entry with an empty list, since a lookup
            // gives an empty group for a missing key. Attendances and shifts whose user id matches
            // none of the users are dropped.
            Employees = users.Select(user =>
            {
                var shifts = shiftsByUser[user.Id].ToList();
                var userAttendances = attendancesByUser[user.Id].OrderBy(attendance => attendance.Begin)
                    .Select(attendance => new AttendanceModel(attendance, shifts)).ToList();
                return new EmployeeModel(user.Name, userAttendances);
            }).ToList();
        }

        public void SetEmptyData(IAttendancesTimeIntervalModel interval)
        {
            TimeInterval = interval;
            Employees = new List<IEmployeeModel>();
        }
    }
}
