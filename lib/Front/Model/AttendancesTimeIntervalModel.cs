/*
 * Immutable time interval with begin and end stored as given; nothing checks that begin comes
 * before end.
 */
using System;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;

namespace Brarovo.Front.Model
{
    public class AttendancesTimeIntervalModel : IAttendancesTimeIntervalModel
    {
        public AttendancesTimeIntervalModel(DateTime begin, DateTime end)
        {
            Begin = begin;
            End = end;
        }

        public DateTime Begin { get; }

        public DateTime End { get; }
    }
}
