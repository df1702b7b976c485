using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Views;

namespace Brarovo.Front.Main.MVC.States
{
    /// <summary>
    /// The view manager's own message box: closed with the model's result when confirmed.
    /// </summary>
    internal sealed class MessageBoxPopupState : MessageBoxState
    {
        private readonly IMessageBoxModel model;

        public MessageBoxPopupState(IMessageBoxModel model)
        {
            this.model = model;
        }

        public override View Enter(IPopup popup)
        {
            RegisterKeyboardController(ControllerFactory.GetMessageBoxKeyboard(popup));
            return GetView<MessageBoxView>(model);
        }
    }
}
