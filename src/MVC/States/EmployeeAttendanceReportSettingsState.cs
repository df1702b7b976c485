/*
 * Lets the user edit an EmployeeAttendanceReportSettingsModel in its view. The caller gets
 * settings built by the model only when the popup closes with the boolean true, and null for
 * false, null or any other result.
 */
using Brarovo.CashServer.Services.Data.ReportSettings;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Model;
using Brarovo.Front.Views;

namespace Brarovo.Front.Main.MVC.States
{
    internal sealed class EmployeeAttendanceReportSettingsState : PopupState<EmployeeAttendanceReportSettings>
    {
        private readonly EmployeeAttendanceReportSettingsModel model;

        public EmployeeAttendanceReportSettingsState(EmployeeAttendanceReportSettingsModel model)
        {
            this.model = model;
        }

        public override View Enter(IPopup popup)
        {
            return GetView<EmployeeAttendanceReportSettingsView>(model);
        }

        protected override EmployeeAttendanceReportSettings ConvertResult(object result)
        {
            // CreateSettings runs after the popup has closed, so it reads the model as the view
            // left it.
            return IsDialogResultOk(result) ? model.CreateSettings() : null;
        }
    }
}
