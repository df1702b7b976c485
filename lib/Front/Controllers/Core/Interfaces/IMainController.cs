using System;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// The controller of the main window and of the program's life.
    /// </summary>
    public interface IMainController
    {
        /// <summary>
        /// Keeps the idle user from being logged out until the returned object is disposed.
        /// </summary>
        IDisposable SuspendLogoutTimer();
    }
}
