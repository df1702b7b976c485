using System.Windows.Input;
using Brarovo.Front.Common;
using Brarovo.Front.Controllers.Core;

namespace Brarovo.Front.Pages.ShutdownPage
{
    /// <summary>
    /// Tells the user the program is stopping, with the wait cursor until the page is left.
    /// </summary>
    public sealed class ShutdownPageController : IControllerBase
    {
        public ShutdownPageController()
        {
            Controller.ViewManager.ShowPageView(new ShutdownPageView());
            Mouse.OverrideCursor = Cursors.Wait;
        }

        public void Dispose()
        {
            Mouse.OverrideCursor = null;
        }
    }
}
