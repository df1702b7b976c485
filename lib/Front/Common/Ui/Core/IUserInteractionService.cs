using System;

namespace Brarovo.Front.Common.Ui.Core
{
    /// <summary>
    /// Tells the user what the program's background work has to say; the main window shows it.
    /// </summary>
    public interface IUserInteractionService
    {
        void NotifyError(string message);

        IObservable<string> Errors { get; }
    }
}
