using System;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.TimeManagement.TimeManagementMembersAttendance;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement
{
    public interface IAttendanceModel
    {
        bool IsOpen { get; }

        /// <summary>
        /// Null when the attendance names no role.
        /// </summary>
        IRole Role { get; }

        /// <summary>
        /// The attendance as recorded: its begin and, once closed, its end.
        /// </summary>
        Attendance Confirmed { get; }

        /// <summary>
        /// The part of the attendance inside the employee's scheduled shifts when the employee has
        /// any, otherwise its whole length; an open attendance counts up to now.
        /// </summary>
        TimeSpan AccountedTime { get; }
    }
}
