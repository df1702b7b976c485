using System;
using Brarovo.CashServer.Services;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;

namespace Brarovo.Front.Model
{
    public class ModelFactory : IModelFactory
    {
        public ModelFactory(IServiceFactory services)
        {
            ActiveSession = new ActiveSessionModel(services);
        }

        public IActiveSessionModel ActiveSession { get; }

        public IEmployeesAttendancesModel GetEmployeesAttendances()
        {
            return new EmployeesAttendancesModel();
        }

        public IAttendancesTimeIntervalModel GetArbitraryAttendancesTimeInterval(DateTime begin, DateTime end)
        {
            return new AttendancesTimeIntervalModel(begin, end);
        }

        public IChooserModel<T> GetChooser<T>()
        {
            return new ChooserModel<T>();
        }
    }
}
