/*
 * Invokes a callback every second while the timer is started and not suspended. A timer object
 * exists only when started is true and suspendCounter is zero. Start and Stop switch started, and
 * Suspend returns a handle whose disposal resumes the timer. Every state change happens under
 * gate. Resuming to zero also resets the idle time, so time spent suspended is not counted as
 * idle.
 */
using System;
using System.Diagnostics;
using System.Reactive.Disposables;
using System.Threading;
using Brarovo.Framework.Src;

namespace Brarovo.Front.Main
{
    internal sealed class IdleTimer
    {
        /// <summary>
        /// In milliseconds, used as both the first delay and the period.
        /// </summary>
        private const int TimerInterval = 1000;

        private readonly object gate = new object();
        private readonly Action timerCallback;

        private Timer timer;
        private bool started;
        /// <summary>
        /// Number of suspensions not yet released; suspensions can nest.
        /// </summary>
        private int suspendCounter;

        internal IdleTimer(Action timerCallback)
        {
            if (timerCallback == null)
                throw new ArgumentNullException("timerCallback");

            this.timerCallback = timerCallback;
        }

        internal void Start()
        {
            lock (gate)
            {
                if (started)
                    return;

                if (suspendCounter == 0)
                    CreateTimer();

                started = true;
            }
        }

        internal void Stop()
        {
            lock (gate)
            {
                if (!started)
                    return;

                if (suspendCounter == 0)
                    DisposeTimer();

                started = false;
            }
        }

        internal IDisposable Suspend()
        {
            lock (gate)
            {
                // Example: two Suspend calls raise the counter to 2. Disposing one lowers it to 1
                // and the timer stays off. Disposing the other brings it back to zero and
                // recreates the timer if started.
                if (suspendCounter == 0 && started)
                    DisposeTimer();

                suspendCounter++;

                return Disposable.Create(Resume);
            }
        }

        private void Resume()
        {
            lock (gate)
            {
                suspendCounter--;

                if (suspendCounter == 0 && started)
                {
                    CreateTimer();
                    IdleTimeHelper.ResetIdleTime();
                }
            }
        }

        private void CreateTimer()
        {
            // The callback runs on a thread-pool thread and does not hold gate.
            timer = new Timer(_ => timerCallback(), null, TimerInterval, TimerInterval);
        }

        private void DisposeTimer()
        {
            timer.Dispose();
            timer = null;
        }

        [Conditional("DEBUG")]
        private void VerifyInvariant()
        {
        }

        /// <summary>
        /// Also returns true before Start, because no timer exists then.
        /// </summary>
        internal bool IsSuspended
        {
            get
            {
                lock (gate)
                    return timer == null;
            }
        }
    }
}
