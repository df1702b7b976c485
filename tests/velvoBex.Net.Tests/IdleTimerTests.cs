/*
 * Checks IdleTimer's life cycle: its callback runs only between Start and Stop, Suspend returns
 * handles that nest so the timer resumes only when the last one is disposed, and IsSuspended
 * reports true whenever no callback can fire, a stopped timer included.
 */
using System;
using System.Threading;
using Brarovo.Front.Main;
using Xunit;

namespace velvoBex.Net.Tests
{
    public class IdleTimerTests
    {
        [Fact]
        public void CallbackFiresWhileStartedAndStopsAfterStop()
        {
            var ticks = 0;
            // Set by the callback, so the test waits for the first tick instead of sleeping a
            // fixed time.
            var fired = new ManualResetEventSlim();
            var timer = new IdleTimer(() => { Interlocked.Increment(ref ticks); fired.Set(); });

            timer.Start();
            Assert.True(fired.Wait(TimeSpan.FromSeconds(5)));

            timer.Stop();
            // Read after Stop returns; if the count is unchanged 1.5 s later, no callback fired
            // after Stop, and Volatile reads see the callback thread's increments.
            var afterStop = Volatile.Read(ref ticks);
            Thread.Sleep(1500);
            Assert.Equal(afterStop, Volatile.Read(ref ticks));
        }

        [Fact]
        public void SuspendNestsAndOnlyTheLastDisposalResumes()
        {
            var ticks = 0;
            var timer = new IdleTimer(() => Interlocked.Increment(ref ticks));
            timer.Start();
            Assert.False(timer.IsSuspended);

            var outer = timer.Suspend();
            var inner = timer.Suspend();
            // Both suspensions are held, so a started timer gets no tick in these 1.5 s.
            Thread.Sleep(1500);
            Assert.Equal(0, Volatile.Read(ref ticks));

            inner.Dispose();
            Assert.True(timer.IsSuspended);
            outer.Dispose();
            Assert.False(timer.IsSuspended);
            timer.Stop();
        }

        [Fact]
        public void IsSuspendedIsTrueWheneverTheTimerIsStopped()
        {
            var timer = new IdleTimer(() => { });
            Assert.True(timer.IsSuspended);

            timer.Start();
            timer.Stop();
            Assert.True(timer.IsSuspended);

            // Started while suspended: the timer is created only when the suspension ends.
            var suspension = timer.Suspend();
            timer.Start();
            Assert.True(timer.IsSuspended);
            suspension.Dispose();
            Assert.False(timer.IsSuspended);
            timer.Stop();
        }
    }
}
