using System.Threading.Tasks;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Model;
using Brarovo.Front.Views;

namespace Brarovo.Front.Main.MVC.States
{
    /// <summary>
    /// Shown until the work ends. It shows at shutdown too: the caller waits for the work anyway.
    /// </summary>
    internal sealed class ProgressPopupState : PopupState
    {
        private readonly ProgressModel model;
        private readonly Task work;

        public ProgressPopupState(ProgressModel model, Task work)
        {
            this.model = model;
            this.work = work;
            CanShowAtShutdown = true;
        }

        public override View Enter(IPopup popup)
        {
            // Continued on the UI thread, where the popup's nested frame runs.
            work.ContinueWith(_ => popup.Close(null), TaskScheduler.FromCurrentSynchronizationContext());
            return GetView<ProgressView>(model);
        }
    }
}
