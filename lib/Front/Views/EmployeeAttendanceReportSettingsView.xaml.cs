/*
 * Attendance report settings code-behind; the constructor only loads its XAML.
 */
namespace Brarovo.Front.Views
{
    public partial class EmployeeAttendanceReportSettingsView
    {
        public EmployeeAttendanceReportSettingsView()
        {
            InitializeComponent();
        }
    }
}
