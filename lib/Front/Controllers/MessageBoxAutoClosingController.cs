using System;
using System.Windows.Threading;
using Brarovo.Front.Common;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Controllers
{
    /// <summary>
    /// Closes the popup with the value once the time is up; disposed when the popup closes
    /// earlier, it closes nothing.
    /// </summary>
    public sealed class MessageBoxAutoClosingController : IControllerBase
    {
        private readonly DispatcherTimer timer;

        public MessageBoxAutoClosingController(object value, IPopup popup, TimeSpan after)
        {
            timer = new DispatcherTimer { Interval = after };
            timer.Tick += (sender, e) =>
            {
                timer.Stop();
                popup.Close(value);
            };
            timer.Start();
        }

        public void Dispose()
        {
            timer.Stop();
        }
    }
}
