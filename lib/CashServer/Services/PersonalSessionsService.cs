using System.Linq;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.TimeManagement.TimeManagementMembersAttendance;

namespace Brarovo.CashServer.Services
{
    /// <summary>
    /// The employees' personal sessions: their attendances, open while they are at work.
    /// </summary>
    public class PersonalSessionsService
    {
        private readonly IServiceFactory services;

        public PersonalSessionsService(IServiceFactory services)
        {
            this.services = services;
        }

        public bool Has(IUser user)
        {
            return services.ServerEntities.GetAll<Attendance>(attendance => attendance.UserId == user.Id && !attendance.End.HasValue).Any();
        }
    }
}
