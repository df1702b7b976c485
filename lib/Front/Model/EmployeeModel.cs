/*
 * Immutable pairing of an employee's name with that employee's attendance models, in the order the
 * caller supplies them.
 */
using System.Collections.Generic;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;

namespace Brarovo.Front.Model
{
    public class EmployeeModel : IEmployeeModel
    {
        public EmployeeModel(string name, IReadOnlyList<IAttendanceModel> attendances)
        {
            Name = name;
            Attendances = attendances;
        }

        public string Name { get; }

        public IReadOnlyList<IAttendanceModel> Attendances { get; }
    }
}
