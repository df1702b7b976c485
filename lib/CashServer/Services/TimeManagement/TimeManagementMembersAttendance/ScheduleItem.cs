using System;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services.TimeManagement.TimeManagementMembersAttendance
{
    /// <summary>
    /// A shift an employee is scheduled to work.
    /// </summary>
    public class ScheduleItem : IEntity
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public Guid UserId { get; set; }

        public DateTime Begin { get; set; }

        public DateTime End { get; set; }
    }
}
