using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products.Menus;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Controllers.Interfaces;

namespace Brarovo.Front.Controllers
{
    public class ControllerFactory : IControllerFactory
    {
        public IBarcodeProductSearchController GetBarcodeProductSearch(IProductTreeFilter productTreeFilter, BarcodeProductSearchScope searchScope)
        {
            return new BarcodeProductSearchController(productTreeFilter, searchScope);
        }

        public IControllerBase GetTobaccoMarkEdit(IPopup popup)
        {
            return new TobaccoMarkEditController(popup);
        }

        public IKeyboardController GetMessageBoxKeyboard(IPopup popup)
        {
            return new MessageBoxKeyboardController(popup);
        }
    }
}
