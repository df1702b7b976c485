using System;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Buttons;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Deliveries;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products.Menus;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;
using Brarovo.Front.Controllers.Interfaces;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// Makes the controllers of the program's popups and screens.
    /// </summary>
    public interface IControllerFactory
    {
        /// <summary>
        /// A click runs the action, then the toggle function gives the button's new caption and state.
        /// </summary>
        IKeyboardController GetButtons<TObj>(IPopup popup, IButtonsModel<TObj> model, Action<TObj> clickAction, Func<TObj, ValueTuple<string, bool>, ValueTuple<string, bool>> toggleFunc);

        IControllerBase GetCardReaderConfiguration(ICardReaderConfigurationModel model, IPopup popup);

        IControllerBase GetDateTimeEdit(IDateTimeEditModel model, IPopup popup);

        IKeyboardController GetPopupOkCancelKeyboard(IPopup popup);

        /// <summary>
        /// Closes the popup with the value after the time, unless it was closed before.
        /// </summary>
        IControllerBase GetMessageBoxAutoClosing(object value, IPopup popup, TimeSpan? after);

        IControllerBase GetOrderMoveOperationsPopup(IPopup popup, IOrderModel order, ILockedObjectsToken token);

        /// <summary>
        /// The popup is closed with the number (an int) of the closed order found.
        /// </summary>
        IControllerBase GetPastOrdersSearch(IPastOrdersSearchModel searchModel, IPopup popup);

        IBarcodeProductSearchController GetBarcodeProductSearch(IProductTreeFilter productTreeFilter, BarcodeProductSearchScope searchScope);

        IControllerBase GetTobaccoMarkEdit(IPopup popup);

        IKeyboardController GetMessageBoxKeyboard(IPopup popup);

        /// <summary>
        /// Closes the popup with the chosen payment type and sum, taking nothing.
        /// </summary>
        IControllerBase GetPayOnWaiter(IPrepayModel model, IPopup popup, ILockedObjectsToken token);

        IControllerBase GetPreliminaryPaymentPopup(IDeliveryModel delivery, IPrepayModel model, IPopup popup, ILockedObjectsToken token, ICashRegister cashRegister);

        IControllerBase GetPrepayPopup(IPrepayModel model, ICashRegister cashRegister, IPopup popup, ILockedObjectsToken token);

        OrderOperations GetOrderOperations();
    }
}
