using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.TimeManagement.TimeManagementMembersAttendance;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;

namespace Brarovo.Front.Controllers
{
    /// <summary>
    /// Gets the attendances and the work schedule. The back-office server is offline, so they are
    /// read from the terminal's own entities storage.
    /// </summary>
    public class TimeManagementServerDataAccessor
    {
        private readonly bool isAsync;

        /// <param name="isAsync">Read on a pool thread and return at once; otherwise the callbacks
        /// have run when the call returns.</param>
        public TimeManagementServerDataAccessor(bool isAsync)
        {
            this.isAsync = isAsync;
        }

        /// <summary>
        /// Gives onData the attendances that meet the interval and the shifts that meet the interval
        /// or one of those attendances; gives onError the exception when they cannot be read.
        /// </summary>
        public void GetAllTimeManagementData(IAttendancesTimeIntervalModel interval,
            Action<IReadOnlyList<Attendance>, IReadOnlyList<ScheduleItem>> onData, Action<Exception> onError)
        {
            if (isAsync)
                Task.Run(() => Read(interval, onData, onError));
            else
                Read(interval, onData, onError);
        }

        private static void Read(IAttendancesTimeIntervalModel interval,
            Action<IReadOnlyList<Attendance>, IReadOnlyList<ScheduleItem>> onData, Action<Exception> onError)
        {
            IReadOnlyList<Attendance> attendances;
            IReadOnlyList<ScheduleItem> schedule;
            try
            {
                var entities = ServiceFactory.Instance.ServerEntities;
                attendances = entities.GetAll<Attendance>(attendance =>
                    Meet(attendance.Begin, attendance.End, interval.Begin, interval.End));
                // A shift outside the interval still counts for an attendance that reaches past it.
                schedule = entities.GetAll<ScheduleItem>(shift =>
                    Meet(shift.Begin, shift.End, interval.Begin, interval.End)
                    || attendances.Any(attendance => attendance.UserId == shift.UserId && Meet(shift.Begin, shift.End, attendance.Begin, attendance.End)));
            }
            catch (Exception e)
            {
                onError(e);
                return;
            }
            onData(attendances, schedule);
        }

        // An open end reaches on without limit.
        private static bool Meet(DateTime begin, DateTime? end, DateTime otherBegin, DateTime? otherEnd)
        {
            return (!otherEnd.HasValue || begin <= otherEnd.Value) && (!end.HasValue || end.Value >= otherBegin);
        }
    }
}
