/*
 * Shows a message-box popup for entering a tobacco marking code and returns its result as a pair
 * of a flag and a string. On entry it either creates its own barcode product search, scoped to
 * tobacco-mark editing, or borrows the injected search controller by saving its product source and
 * scope and then overriding both. ConvertResult puts the saved values back before building the
 * result, so Enter has to run first for there to be anything saved to restore.
 */
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Controllers.Interfaces;
using Brarovo.Framework.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products.Menus;
using Brarovo.Front.Views;

namespace Brarovo.Front.Main.MVC.States
{
    /// <summary>
    /// Состояние "Диалог ввода кода маркировки табачной продукции"
    /// </summary>
    internal sealed class TobaccoMarkEditState : PopupState<Pair<bool, string>>
    {
        private readonly IMessageBoxModel<Pair<bool, string>> model;
        private readonly IProductTreeFilter productTreeFilter;
        private readonly IBarcodeProductSearchController barcodeProductSearchController;
        /// <summary>
        /// Holds the injected controller's own product source while the dialog replaces it.
        /// </summary>
        private System.Func<System.Collections.Generic.IEnumerable<IProductModel>> getOrderFilteredProducts;
        private BarcodeProductSearchScope searchScope;

        public TobaccoMarkEditState(IMessageBoxModel<Pair<bool, string>> model, IProductTreeFilter productTreeFilter, IBarcodeProductSearchController barcodeProductSearchController)
        {
            this.model = model;
            this.productTreeFilter = productTreeFilter;
            this.barcodeProductSearchController = barcodeProductSearchController;
        }

        public override View Enter(IPopup popup)
        {
            if (barcodeProductSearchController == null)
            {
                // With no injected controller, a new tobacco-mark search is created and disposed
                // together with this state.
                AddDisposable(ControllerFactory.GetBarcodeProductSearch(productTreeFilter, BarcodeProductSearchScope.SearchForTobaccoMarkEdit));
            }
            else
            {
                getOrderFilteredProducts = barcodeProductSearchController.GetFilteredProducts;
                searchScope = barcodeProductSearchController.SearchScope;
                // For the dialog's lifetime the product source yields null instead of a product
                // list.
                barcodeProductSearchController.GetFilteredProducts = () => null;
                barcodeProductSearchController.SearchScope = BarcodeProductSearchScope.SearchForTobaccoMarkEdit;
            }
            AddDisposable(ControllerFactory.GetTobaccoMarkEdit(popup));

            RegisterKeyboardController(ControllerFactory.GetMessageBoxKeyboard(popup));

            return GetView<MessageBoxView>(model);
        }

        protected override Pair<bool, string> ConvertResult(object result)
        {
            if (barcodeProductSearchController != null)
            {
                // Restores the values saved in Enter.
                barcodeProductSearchController.GetFilteredProducts = getOrderFilteredProducts;
                barcodeProductSearchController.SearchScope = searchScope;
            }
            // A null result becomes (false, null); otherwise the cast throws InvalidCastException
            // if the object is not a Pair<bool, string>.
            return result != null ? (Pair<bool, string>)result : new Pair<bool, string>(false, null);
        }
    }
}
