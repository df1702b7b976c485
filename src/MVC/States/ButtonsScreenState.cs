/*
 * A popup state whose Enter registers a keyboard controller built from a buttons model and two
 * callbacks, then returns a ButtonsView for that same model; the constructor only stores the three
 * values.
 */
using System;

using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Buttons;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Views;

namespace Brarovo.Front.Main.MVC.States {
    internal sealed class ButtonsScreenState<TObj> : PopupState {
        private readonly IButtonsModel<TObj> model;
        private readonly Action<TObj> clickAction;
        /// <summary>
        /// Maps an item and a (String, Boolean) pair to a new pair; it is handed unchanged to the
        /// controller factory.
        /// </summary>
        private readonly Func<TObj, ValueTuple<String, Boolean>, ValueTuple<String, Boolean>> toggleFunc;

        public ButtonsScreenState(IButtonsModel<TObj> model, Action<TObj> clickAction, Func<TObj, ValueTuple<String, Boolean>, ValueTuple<String, Boolean>> toggleFunc) {
            this.model = model;
            this.clickAction = clickAction;
            this.toggleFunc = toggleFunc;
        }

        public override View Enter(IPopup popup) {
            // The controller and the view are built over the same model instance.
            RegisterKeyboardController(ViewState.ControllerFactory.GetButtons(popup, model, clickAction, toggleFunc));
            return ViewState.GetView<ButtonsView>(model);
        }
    }
}
