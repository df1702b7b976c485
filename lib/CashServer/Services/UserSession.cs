using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services
{
    /// <summary>
    /// A user's work on this terminal, from login on.
    /// </summary>
    public class UserSession
    {
        public UserSession(IUser user)
        {
            User = user;
        }

        public IUser User { get; }
    }
}
