using System;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// The main controller as the screens reach it.
    /// </summary>
    public interface IMainControllerBase
    {
        /// <summary>
        /// Keeps the idle user from being logged out until the returned object is disposed.
        /// </summary>
        IDisposable SuspendLogoutTimer();
    }
}
