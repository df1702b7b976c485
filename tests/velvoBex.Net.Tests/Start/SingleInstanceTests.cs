/*
 * Checks SingleInstance against a named mutex held by another thread. Wait blocks until the holder
 * releases it or ends without releasing, and afterwards IsFirstInstance succeeds only for the
 * first caller. A GUID-based name keeps runs from colliding.
 */
using System;
using System.Threading;
using Brarovo.CrossPlatformUtils;
using Xunit;

namespace velvoBex.Net.Tests
{
    public class SingleInstanceTests
    {
        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void WaitReturnsOnceTheHolderLetsGoAndThenOnlyTheFirstIsFirst(bool holderReleases)
        {
            var name = "velvoBexTest" + Guid.NewGuid().ToString("N");
            var held = new ManualResetEventSlim();
            var ended = false;
            Mutex holderMutex = null;
            // A holder that does not release ends like a killed instance: the mutex is abandoned.
            var holder = new Thread(() =>
            {
                holderMutex = new Mutex(true, name);
                held.Set();
                Thread.Sleep(200);
                // Written just before any release, so reading true after Wait proves Wait did not
                // return early.
                Volatile.Write(ref ended, true);
                if (holderReleases)
                {
                    holderMutex.ReleaseMutex();
                }
            });
            holder.Start();
            // Ensures the holder owns the mutex before Wait runs, so Wait cannot take it first.
            held.Wait();

            SingleInstance.Wait(name);
            Assert.True(Volatile.Read(ref ended));

            holder.Join();
            holderMutex.Dispose();
            // The first call takes the name, and the second reports false because the name is
            // already taken.
            Assert.True(SingleInstance.IsFirstInstance(name));
            Assert.False(SingleInstance.IsFirstInstance(name));
        }
    }
}
