using Brarovo.CashServer.Services.Data.LockInfo;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// A screen of the main window. Going to it, the view manager calls BeforeEnter (false keeps the
    /// old screen), Exit on the old one, then Enter, AfterEnter, NotifyScreenChanged and
    /// EnterFinished.
    /// </summary>
    public interface IScreenState
    {
        bool BeforeEnter(IScreenState oldState, bool navigatingBackward);

        void Enter();

        void AfterEnter();

        void Exit(IScreenState screenState);

        /// <summary>
        /// The locks the screen holds while it is shown.
        /// </summary>
        ILockedObjectsToken LockedObjectsToken { get; }

        void NotifyScreenChanged();

        void EnterFinished();
    }
}
