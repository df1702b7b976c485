/*
 * The begin and end of the time span whose attendances are shown.
 */
using System;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement
{
    public interface IAttendancesTimeIntervalModel
    {
        DateTime Begin { get; }

        DateTime End { get; }
    }
}
