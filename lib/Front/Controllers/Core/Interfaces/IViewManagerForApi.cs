using System;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// What the program's API lets plugins do with the main window.
    /// </summary>
    public interface IViewManagerForApi
    {
        T ExecuteWithProgressBar<T>(Func<T> func, string text);

        /// <summary>
        /// The progress bar shows each message as it comes.
        /// </summary>
        void ExecuteWithProgressBar(Action action, string text, IObservable<string> messages);
    }
}
