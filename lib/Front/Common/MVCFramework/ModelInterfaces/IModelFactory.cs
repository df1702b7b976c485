using System;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    public interface IModelFactory
    {
        IActiveSessionModel ActiveSession { get; }

        /// <summary>
        /// A new, empty model each time.
        /// </summary>
        IEmployeesAttendancesModel GetEmployeesAttendances();

        IAttendancesTimeIntervalModel GetArbitraryAttendancesTimeInterval(DateTime begin, DateTime end);

        IChooserModel<T> GetChooser<T>();
    }
}
