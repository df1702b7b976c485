/*
 * Collects Trace output in a queue while an action runs, then replays it into a log obtained only
 * afterwards. WithDeferredOutputToLog adds a fresh listener, runs the action, and in its finally
 * block removes the listener and writes the queued messages out. Because of the finally block, the
 * output still arrives when the action throws. getLog is called only after the action has
 * finished, so the log may be configured by the action itself.
 */
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using log4net;

namespace Brarovo.Framework.Common.Log
{
    /// <summary>
    /// Holds trace output until the log it goes to exists. Errors and critical events go to
    /// ILog.Error, warnings to ILog.Warn, everything else (information, verbose, plain writes) to
    /// ILog.Info.
    /// </summary>
    public class RedirectingTraceListner : TraceListener
    {
        private readonly ConcurrentQueue<(TraceEventType type, string message)> messages = new ConcurrentQueue<(TraceEventType, string)>();

        private RedirectingTraceListner()
        {
        }

        public static void WithDeferredOutputToLog(Action action, Func<ILog> getLog)
        {
            var listener = new RedirectingTraceListner();
            // Trace.Listeners is process-wide, so trace output from any thread during the action
            // is captured as well. That output also still goes to the other listeners.
            Trace.Listeners.Add(listener);
            try
            {
                action();
            }
            finally
            {
                Trace.Listeners.Remove(listener);
                // If getLog or a log call throws here, that exception replaces any exception the
                // action threw, since it is raised in the finally block.
                listener.WriteTo(getLog());
            }
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string message)
        {
            messages.Enqueue((eventType, message));
        }

        public override void TraceEvent(TraceEventCache eventCache, string source, TraceEventType eventType, int id, string format, params object[] args)
        {
            // With null args the format text is logged as it is, without parsing its braces;
            // otherwise it is formatted with the invariant culture.
            messages.Enqueue((eventType, args == null ? format : string.Format(CultureInfo.InvariantCulture, format, args)));
        }

        public override void Write(string message)
        {
            messages.Enqueue((TraceEventType.Information, message));
        }

        public override void WriteLine(string message)
        {
            messages.Enqueue((TraceEventType.Information, message));
        }

        private void WriteTo(ILog log)
        {
            // Enumerating a ConcurrentQueue reads a snapshot in enqueue order without removing
            // items. The listener is already detached, so no messages arrive during the replay.
            foreach (var (type, message) in messages)
            {
                switch (type)
                {
                    case TraceEventType.Critical:
                    case TraceEventType.Error:
                        log.Error(message);
                        break;
                    case TraceEventType.Warning:
                        log.Warn(message);
                        break;
                    default:
                        log.Info(message);
                        break;
                }
            }
        }
    }
}
