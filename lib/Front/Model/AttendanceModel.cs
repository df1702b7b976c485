/*
 * Wraps one attendance with its employee's scheduled shifts and works out how much of it counts.
 * An attendance with no end runs until now. Without shifts the whole span counts; with shifts only
 * time inside both the attendance and some shift counts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.TimeManagement.TimeManagementMembersAttendance;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;

namespace Brarovo.Front.Model
{
    public class AttendanceModel : IAttendanceModel
    {
        private readonly IReadOnlyList<ScheduleItem> shifts;

        /// <param name="shifts">The scheduled shifts of the attendance's employee.</param>
        public AttendanceModel(Attendance attendance, IReadOnlyList<ScheduleItem> shifts)
        {
            Confirmed = attendance;
            this.shifts = shifts;
        }

        public Attendance Confirmed { get; }

        public bool IsOpen
        {
            get { return !Confirmed.End.HasValue; }
        }

        public IRole Role
        {
            get { return Confirmed.Role; }
        }

        public TimeSpan AccountedTime
        {
            get
            {
                var begin = Confirmed.Begin;
                // DateTime.Now is read on each access, so an open attendance's time grows between
                // reads.
                var end = Confirmed.End ?? DateTime.Now;
                if (shifts.Count == 0)
                    return end - begin;

                // Shifts that overlap each other count their common time once: each adds only what
                // lies after the time already counted.
                var accounted = TimeSpan.Zero;
                var counted = begin;
                // Example: attendance 9:00 to 18:00, shifts 8:00 to 12:00 and 11:00 to 14:00. The
                // first adds 9:00 to 12:00 (3 h) and moves counted to 12:00. The second then
                // starts at 12:00 and adds 2 h, for 5 h rather than 6.
                foreach (var shift in shifts.OrderBy(s => s.Begin))
                {
                    var from = shift.Begin > counted ? shift.Begin : counted;
                    var to = shift.End < end ? shift.End : end;
                    // Skips a shift outside the attendance or lying wholly within time already
                    // counted.
                    if (to <= from)
                        continue;
                    accounted += to - from;
                    counted = to;
                }
                return accounted;
            }
        }
    }
}
