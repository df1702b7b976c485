/*
 * Verifies that WithDeferredOutputToLog holds back Trace output written inside an action and
 * forwards it to a log4net logger only after the action ends, even when it throws. A private
 * repository with a memory appender keeps the captured events apart from other loggers.
 */
using System;
using System.Diagnostics;
using System.Linq;
using Brarovo.Framework.Common.Log;
using log4net;
using log4net.Appender;
using log4net.Config;
using Xunit;

namespace velvoBex.Net.Tests
{
    public class DeferredTraceTests
    {
        [Fact]
        public void TraceOutputReachesTheLogAtItsLevelOnlyAfterTheAction()
        {
            var repository = LogManager.CreateRepository(Guid.NewGuid().ToString());
            var memory = new MemoryAppender();
            BasicConfigurator.Configure(repository, memory);
            var log = LogManager.GetLogger(repository.Name, "test");

            // The exception still leaves WithDeferredOutputToLog, yet the buffered lines are
            // flushed, as the assertion below shows.
            Assert.Throws<InvalidOperationException>(() => RedirectingTraceListner.WithDeferredOutputToLog(() =>
            {
                Trace.TraceError("error {0}", 1);
                Trace.TraceWarning("warning");
                Trace.TraceInformation("information");
                Trace.WriteLine("plain");
                Assert.Empty(memory.GetEvents());
                throw new InvalidOperationException();
            }, () => log));

            // TraceError maps to ERROR and TraceWarning to WARN, while both TraceInformation and
            // plain WriteLine become INFO, with format arguments applied ("error 1").
            Assert.Equal(new[] { "ERROR error 1", "WARN warning", "INFO information", "INFO plain" },
                memory.PopAllEvents().Select(e => $"{e.Level} {e.RenderedMessage}"));
            // Once the call has returned, new trace output no longer reaches the log.
            Trace.TraceError("after");
            Assert.Empty(memory.GetEvents());
        }
    }
}
