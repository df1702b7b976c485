using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;

namespace Brarovo.Front.Model
{
    /// <summary>
    /// The attendances of the operational day being closed; its interval is the one they were set for.
    /// </summary>
    public class OperationalDayWizardModel : EmployeesAttendancesModel, IOperationalDayWizardModel
    {
    }
}
