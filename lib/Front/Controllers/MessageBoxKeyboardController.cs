using System.Windows.Input;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Controllers.Interfaces;

namespace Brarovo.Front.Controllers
{
    /// <summary>
    /// Enter confirms the message box (with its model's result, or true without one) unless the
    /// model refuses; Escape closes it without a result.
    /// </summary>
    public sealed class MessageBoxKeyboardController : IKeyboardController
    {
        private readonly IPopup popup;
        private IMessageBoxModel model;

        public MessageBoxKeyboardController(IPopup popup)
        {
            this.popup = popup;
            popup.Shown += OnShown;
        }

        private void OnShown(object shownModel)
        {
            model = shownModel as IMessageBoxModel;
        }

        public void HandleKeyPress(KeyEventArgs e)
        {
            if (e.Key == Key.Enter && (model == null || model.CanConfirm))
            {
                e.Handled = true;
                popup.Close(model != null ? model.Result : true);
            }
            else if (e.Key == Key.Escape)
            {
                e.Handled = true;
                popup.Close(null);
            }
        }

        public void Dispose()
        {
            popup.Shown -= OnShown;
        }
    }
}
