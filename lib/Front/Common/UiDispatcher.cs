using System;
using System.Runtime.ExceptionServices;
using System.Threading;

namespace Brarovo.Front.Common
{
    /// <summary>
    /// Runs code on the UI thread through the synchronization context the App gives it. Without one
    /// (no UI, as in the tests), or when already on it, the code runs inline.
    /// </summary>
    public class UiDispatcher : IMainThreadDispatcher
    {
        private static SynchronizationContext uiContext;

        public static void Initialize(SynchronizationContext context)
        {
            uiContext = context;
        }

        public static void Execute(Action action)
        {
            Execute<object>(() =>
            {
                action();
                return null;
            });
        }

        public static T Execute<T>(Func<T> func)
        {
            var context = uiContext;
            if (context == null || SynchronizationContext.Current == context)
                return func();

            var result = default(T);
            ExceptionDispatchInfo error = null;
            // Not every context passes an exception back out of Send, so it is carried across here.
            context.Send(_ =>
            {
                try
                {
                    result = func();
                }
                catch (Exception e)
                {
                    error = ExceptionDispatchInfo.Capture(e);
                }
            }, null);
            error?.Throw();
            return result;
        }

        /// <summary>
        /// Queues the action on the UI thread without waiting for it, so that what it throws reaches
        /// the UI thread's unhandled-exception handler; without a UI it runs inline.
        /// </summary>
        public static void Post(Action action)
        {
            var context = uiContext;
            if (context == null)
                action();
            else
                context.Post(_ => action(), null);
        }

        void IMainThreadDispatcher.Execute(Action action)
        {
            Execute(action);
        }

        T IMainThreadDispatcher.Execute<T>(Func<T> func)
        {
            return Execute(func);
        }
    }
}
