using System.Xml.Linq;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;
using Brarovo.Framework.Common.Print.Tags.Xml;

namespace Brarovo.Front.Main.Reports
{
    public sealed partial class EmployeeAttendanceReport
    {
        /// <summary>
        /// One attendance's row of the employee's table: its begin and end, and its accounted time.
        /// </summary>
        private XElement[] GetAttendanceCells(IAttendanceModel attendance)
        {
            return new XElement[]
            {
                new TextCell(BeginTimeToString(attendance.Confirmed.Begin) + " - " + EndTimeToString(attendance.Confirmed.End)),
                new TextCell(SpanToString(attendance.AccountedTime))
            };
        }
    }
}
