/*
 * Runs a popup's row of buttons: a click on the screen or a digit key calls the click action with
 * the button's object, then lets the toggle function give the button its new caption and on state.
 * Keys that pick no button go on to the popup's own OK and Cancel handling. Dispose clears the
 * model's command and disposes that handling.
 */
using System;
using System.Windows.Input;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Buttons;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Controllers.Interfaces;

namespace Brarovo.Front.Controllers
{
    /// <summary>
    /// A button is clicked on the screen or by its number key (1 for the first); Enter and Escape
    /// close the popup.
    /// </summary>
    public sealed class ButtonsController<TObj> : IKeyboardController
    {
        private readonly IButtonsModel<TObj> model;
        private readonly Action<TObj> clickAction;
        private readonly Func<TObj, ValueTuple<string, bool>, ValueTuple<string, bool>> toggleFunc;
        private readonly PopupOkCancelKeyboardController popupKeys;

        public ButtonsController(IPopup popup, IButtonsModel<TObj> model, Action<TObj> clickAction, Func<TObj, ValueTuple<string, bool>, ValueTuple<string, bool>> toggleFunc)
        {
            this.model = model;
            this.clickAction = clickAction;
            this.toggleFunc = toggleFunc;
            popupKeys = new PopupOkCancelKeyboardController(popup);
            // The command's parameter is cast to the button model, so the view must pass the
            // clicked button as the parameter.
            model.ClickCommand = new DelegateCommand(button => Click((IButtonModel<TObj>)button));
        }

        public void HandleKeyPress(KeyEventArgs e)
        {
            // Digit keys count buttons from 1, so D3 or NumPad3 gives index 2; the 0 key gives -1
            // and any other key gives -2, and both fall through to the popup keys.
            var index = DigitOf(e.Key) - 1;
            if (index >= 0 && index < model.Buttons.Count)
            {
                e.Handled = true;
                Click(model.Buttons[index]);
            }
            else
            {
                popupKeys.HandleKeyPress(e);
            }
        }

        public void Dispose()
        {
            model.ClickCommand = null;
            popupKeys.Dispose();
        }

        private static int DigitOf(Key key)
        {
            if (key >= Key.D0 && key <= Key.D9)
                return key - Key.D0;
            if (key >= Key.NumPad0 && key <= Key.NumPad9)
                return key - Key.NumPad0;
            return -1;
        }

        private void Click(IButtonModel<TObj> button)
        {
            clickAction(button.Object);
            var (caption, isOn) = toggleFunc(button.Object, (button.Caption, button.IsOn));
            button.Caption = caption;
            button.IsOn = isOn;
        }
    }
}
