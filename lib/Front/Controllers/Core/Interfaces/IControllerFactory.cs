using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products.Menus;
using Brarovo.Front.Controllers.Interfaces;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// Makes the controllers of the program's popups and screens.
    /// </summary>
    public interface IControllerFactory
    {
        IBarcodeProductSearchController GetBarcodeProductSearch(IProductTreeFilter productTreeFilter, BarcodeProductSearchScope searchScope);

        IControllerBase GetTobaccoMarkEdit(IPopup popup);

        IKeyboardController GetMessageBoxKeyboard(IPopup popup);
    }
}
