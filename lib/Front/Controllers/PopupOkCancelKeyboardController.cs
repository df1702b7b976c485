using System.Windows.Input;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Controllers.Interfaces;

namespace Brarovo.Front.Controllers
{
    /// <summary>
    /// Enter closes the popup as confirmed, Escape as cancelled.
    /// </summary>
    public sealed class PopupOkCancelKeyboardController : IKeyboardController
    {
        private IPopup popup;

        public PopupOkCancelKeyboardController(IPopup popup)
        {
            this.popup = popup;
        }

        public void HandleKeyPress(KeyEventArgs e)
        {
            if (e.Key == Key.Enter || e.Key == Key.Escape)
            {
                e.Handled = true;
                popup?.Close(e.Key == Key.Enter);
            }
        }

        public void Dispose()
        {
            // Once the popup is left, its keys close nothing.
            popup = null;
        }
    }
}
