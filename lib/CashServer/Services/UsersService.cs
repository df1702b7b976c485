using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services
{
    public class UsersService
    {
        /// <summary>
        /// The session of the user who logged in last; null before anyone has.
        /// </summary>
        public UserSession ActiveSession { get; private set; }

        public void Login(IUser user)
        {
            ActiveSession = new UserSession(user);
        }

        public void Logout()
        {
            ActiveSession = null;
        }
    }
}
