/*
 * Tests that LogoutTimer calls its callback once the idle time from its second argument reaches
 * the configured LogoutIdleSeconds, and that a Suspend scope holds the callback back.
 */
using System;
using System.Threading;
using Brarovo.Front.Main;
using velvoBex.Net.Tests.Printing;
using Xunit;

namespace velvoBex.Net.Tests.Start
{
    [Collection(TerminalCollection.Name)]
    public class LogoutTimerTests
    {
        private readonly Terminal terminal;

        public LogoutTimerTests(Terminal terminal)
        {
            this.terminal = terminal;
            // Set on the shared fixture so every test here runs against a 60-second limit.
            terminal.Services.Config.LogoutIdleSeconds = 60;
        }

        [Fact]
        public void LogsOutOnceTheTerminalIsIdleForTheConfiguredTime()
        {
            var loggedOut = new ManualResetEventSlim();
            var idle = TimeSpan.FromSeconds(59);
            // The lambda captures idle, so reassigning the variable changes what the timer reads.
            var timer = new LogoutTimer(loggedOut.Set, () => idle);
            timer.Start();

            // At 59 seconds, one short of 60, nothing fires within 1.5 seconds, but after idle
            // becomes 60 the logout must come within 5.
            Assert.False(loggedOut.Wait(TimeSpan.FromSeconds(1.5)));
            idle = TimeSpan.FromSeconds(60);
            Assert.True(loggedOut.Wait(TimeSpan.FromSeconds(5)));
        }

        [Fact]
        public void DoesNotLogOutWhileSuspended()
        {
            var loggedOut = new ManualResetEventSlim();
            var timer = new LogoutTimer(loggedOut.Set, () => TimeSpan.FromHours(1));
            timer.Start();

            // An hour of idle would trigger at once, but nothing fires until the suspend handle is
            // disposed.
            using (timer.Suspend())
                Assert.False(loggedOut.Wait(TimeSpan.FromSeconds(1.5)));
            Assert.True(loggedOut.Wait(TimeSpan.FromSeconds(5)));
        }
    }
}
