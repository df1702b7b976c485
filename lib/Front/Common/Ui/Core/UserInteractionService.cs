/*
 * Passes each reported error message at once to whoever subscribes to Errors; a subscriber added
 * later gets none of the messages sent before it subscribed.
 */
using System;
using System.Reactive.Subjects;

namespace Brarovo.Front.Common.Ui.Core
{
    public sealed class UserInteractionService : IUserInteractionService
    {
        private readonly Subject<string> errors = new Subject<string>();

        public void NotifyError(string message)
        {
            errors.OnNext(message);
        }

        public IObservable<string> Errors
        {
            get { return errors; }
        }
    }
}
