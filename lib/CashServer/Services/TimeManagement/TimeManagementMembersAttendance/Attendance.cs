using System;
using System.Xml.Serialization;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services.TimeManagement.TimeManagementMembersAttendance
{
    /// <summary>
    /// A time an employee was at work, in one role; an open attendance has no end yet.
    /// </summary>
    public class Attendance : IEntity
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public Guid UserId { get; set; }

        public Guid? RoleId { get; set; }

        [XmlIgnore]
        public IRole Role
        {
            get { return ServiceFactory.Instance.ServerEntities.Get<Role>(RoleId); }
        }

        public DateTime Begin { get; set; }

        public DateTime? End { get; set; }
    }
}
