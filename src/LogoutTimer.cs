/*
 * Logs the user out after an idle period. The constructor builds an IdleTimer that calls
 * CheckIdleTime, and that method compares the idle time given by getIdleTime with the configured
 * limit. Start, Stop and Suspend only pass on to that timer, and Suspend hands back whatever the
 * timer's Suspend returns.
 */
using System;
using Brarovo.CashServer.Services;

namespace Brarovo.Front.Main
{
    /// <summary>
    /// Logs the user out once nobody has touched the terminal for the configured idle time.
    /// </summary>
    internal sealed class LogoutTimer
    {
        private readonly IdleTimer idleTimer;
        private readonly Action logout;
        private readonly Func<TimeSpan> getIdleTime;

        internal LogoutTimer(Action logout, Func<TimeSpan> getIdleTime)
        {
            this.logout = logout;
            this.getIdleTime = getIdleTime;
            idleTimer = new IdleTimer(CheckIdleTime);
        }

        internal void Start()
        {
            idleTimer.Start();
        }

        internal void Stop()
        {
            idleTimer.Stop();
        }

        internal IDisposable Suspend()
        {
            return idleTimer.Suspend();
        }

        private void CheckIdleTime()
        {
            var logoutIdleTime = TimeSpan.FromSeconds(ServiceFactory.Instance.Config.LogoutIdleSeconds);
            // The limit is read from the config on every check, so a changed setting counts at the
            // next check. A limit of zero or less turns idle logout off. With 300 seconds, 299
            // seconds idle returns here and 300 logs out.
            if (logoutIdleTime <= TimeSpan.Zero || getIdleTime() < logoutIdleTime)
                return;
            // The timer is stopped before logout runs; MainController.Login starts it again for
            // the next user.
            idleTimer.Stop();
            logout();
        }
    }
}
