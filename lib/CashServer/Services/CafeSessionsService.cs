using System;
using System.Linq;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services
{
    /// <summary>
    /// The cash registers' sessions: a register takes money only while its session is open.
    /// </summary>
    public class CafeSessionsService
    {
        private readonly IServiceFactory services;

        public CafeSessionsService(IServiceFactory services)
        {
            this.services = services;
        }

        public bool IsAllCafeSessionsOpen
        {
            get { return services.ServerEntities.GetAll<CashRegister>().All(cashRegister => TryGetOpenSession(cashRegister) != null); }
        }

        /// <summary>
        /// A lease of the cash register's open session; null when it is closed.
        /// </summary>
        public CafeSessionLease TryUseCafeSession(ICashRegister cashRegister)
        {
            var session = TryGetOpenSession(cashRegister);
            return session == null ? null : new CafeSessionLease(session);
        }

        private ICafeSession TryGetOpenSession(ICashRegister cashRegister)
        {
            return services.ServerEntities.GetAll<CafeSession>(session => session.CashRegisterId == cashRegister.Id && !session.CloseTime.HasValue)
                .FirstOrDefault();
        }
    }

    /// <summary>
    /// Gives the session only until it is disposed.
    /// </summary>
    public sealed class CafeSessionLease : IDisposable
    {
        public CafeSessionLease(ICafeSession session)
        {
            Session = session;
        }

        public ICafeSession Session { get; private set; }

        public void Dispose()
        {
            Session = null;
        }
    }
}
