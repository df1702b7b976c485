/*
 * An employee as the attendance screens show it: a name and its attendances.
 */
using System.Collections.Generic;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement
{
    public interface IEmployeeModel
    {
        string Name { get; }

        IReadOnlyList<IAttendanceModel> Attendances { get; }
    }
}
