/*
 * Shows the chooser model in a ChooserView popup and turns what the popup was closed with into a
 * Maybe. That Maybe holds the chosen item's object, or nothing for any result that is not an
 * IChooserItem<T>, such as a close with null.
 */
using Brarovo.Framework.Common;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Views;

namespace Brarovo.Front.Main.MVC.States
{
    internal sealed class ChooserPopupState<T> : PopupState<Maybe<T>>
    {
        private readonly IChooserModel<T> model;

        public ChooserPopupState(IChooserModel<T> model)
        {
            this.model = model;
        }

        public override View Enter(IPopup popup)
        {
            return GetView<ChooserView>(model);
        }

        protected override Maybe<T> ConvertResult(object result)
        {
            // An item's button closes the popup with the item; Cancel closes it with nothing.
            return result is IChooserItem<T> item ? new Maybe<T>(item.Object) : new Maybe<T>();
        }
    }
}
