using System.Collections.Generic;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.TimeManagement.TimeManagementMembersAttendance;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement
{
    /// <summary>
    /// The employees and their attendances in a time interval.
    /// </summary>
    public interface IEmployeesAttendancesModel
    {
        IReadOnlyList<IEmployeeModel> Employees { get; }

        /// <summary>
        /// Makes one employee of each user, with the user's attendances; attendances of other
        /// users are left out.
        /// </summary>
        void SetData(IAttendancesTimeIntervalModel interval, IEnumerable<IUser> users, IEnumerable<Attendance> attendances, IEnumerable<ScheduleItem> schedule);

        /// <summary>
        /// Leaves no employees, as when the data could not be read.
        /// </summary>
        void SetEmptyData(IAttendancesTimeIntervalModel interval);
    }
}
