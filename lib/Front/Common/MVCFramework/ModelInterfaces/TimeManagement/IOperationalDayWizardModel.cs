namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement
{
    public interface IOperationalDayWizardModel : IEmployeesAttendancesModel
    {
        /// <summary>
        /// The interval the attendances were last set for.
        /// </summary>
        IAttendancesTimeIntervalModel TimeInterval { get; }
    }
}
