using Brarovo.CashServer.Services.Data;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// The controller of the main window and of the program's life.
    /// </summary>
    public interface IMainController : IMainControllerBase
    {
        /// <summary>
        /// The user starts working, on the start screen; they are logged out after the configured idle time.
        /// </summary>
        void Login(IUser user);

        void LogOut();

        /// <summary>
        /// Whether a stop of the system (shutdown or logoff) may stop the program now; false while
        /// the program already stops on its own, as it does to be upgraded.
        /// </summary>
        bool CheckSystemShutdownWhilePreparingToUpgrade();
    }
}
