/*
 * Exposes the user of the current active session from the injected service factory; it is read on
 * each access and is null while no session is active.
 */
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public class ActiveSessionModel : IActiveSessionModel
    {
        private readonly IServiceFactory services;

        public ActiveSessionModel(IServiceFactory services)
        {
            this.services = services;
        }

        public IUser LastUser
        {
            get { return services.Users.ActiveSession?.User; }
        }
    }
}
