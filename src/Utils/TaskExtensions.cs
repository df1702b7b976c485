using System.Runtime.ExceptionServices;
using System.Threading.Tasks;
using Brarovo.Front.Common;

namespace Brarovo.Front.Main.Utils
{
    public static class TaskExtensions
    {
        /// <summary>
        /// A background task's failure is thrown again on the UI thread, where the program's
        /// unhandled-exception handler logs it and shows it to the user.
        /// </summary>
        public static Task RethrowExceptionToUiThread(this Task task)
        {
            return task.ContinueWith(
                t => UiDispatcher.Post(() => ExceptionDispatchInfo.Capture(t.Exception.GetBaseException()).Throw()),
                TaskContinuationOptions.OnlyOnFaulted);
        }
    }
}
