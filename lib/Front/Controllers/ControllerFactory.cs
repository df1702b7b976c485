/*
 * Creates one new controller per call from exactly the arguments given, holding no state of its
 * own. The three prepay methods build the same PrepayPopupController and differ only in what they
 * pass. Pay-on-waiter passes the model's order, no cash register and false. Preliminary payment
 * passes the delivery's builder, the register and true. Prepay passes the model's order, the
 * register and true.
 */
using System;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Buttons;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Deliveries;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products.Menus;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Controllers.Interfaces;

namespace Brarovo.Front.Controllers
{
    public class ControllerFactory : IControllerFactory
    {
        /// <summary>
        /// The generic type flows unchanged into the buttons controller, so the click action and
        /// toggle function receive the same objects the model holds.
        /// </summary>
        public IKeyboardController GetButtons<TObj>(IPopup popup, IButtonsModel<TObj> model, Action<TObj> clickAction, Func<TObj, ValueTuple<string, bool>, ValueTuple<string, bool>> toggleFunc)
        {
            return new ButtonsController<TObj>(popup, model, clickAction, toggleFunc);
        }

        public IControllerBase GetCardReaderConfiguration(ICardReaderConfigurationModel model, IPopup popup)
        {
            return new CardReaderConfigurationController(model, popup);
        }

        public IControllerBase GetDateTimeEdit(IDateTimeEditModel model, IPopup popup)
        {
            return new DateTimeEditController(model, popup);
        }

        public IKeyboardController GetPopupOkCancelKeyboard(IPopup popup)
        {
            return new PopupOkCancelKeyboardController(popup);
        }

        public IControllerBase GetMessageBoxAutoClosing(object value, IPopup popup, TimeSpan? after)
        {
            // A time is required: after.Value throws InvalidOperationException when after is null,
            // even though the parameter type allows it.
            return new MessageBoxAutoClosingController(value, popup, after.Value);
        }

        public IControllerBase GetOrderMoveOperationsPopup(IPopup popup, IOrderModel order, ILockedObjectsToken token)
        {
            // The caller keeps the order's locks for as long as the popup is shown; the popup
            // itself changes nothing that needs them.
            return new OrderMoveOperationsPopupController(popup, order);
        }

        public IControllerBase GetPastOrdersSearch(IPastOrdersSearchModel searchModel, IPopup popup)
        {
            return new PastOrdersSearchController(searchModel, popup);
        }

        /// <summary>
        /// Unlike the popup controllers, this one gets no popup; it is shaped only by the product
        /// filter and the search scope.
        /// </summary>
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

        public IControllerBase GetPayOnWaiter(IPrepayModel model, IPopup popup, ILockedObjectsToken token)
        {
            // The model's own order is used and no cash register is passed, with the last flag
            // false.
            return new PrepayPopupController(model, model.Order, popup, token, null, false);
        }

        public IControllerBase GetPreliminaryPaymentPopup(IDeliveryModel delivery, IPrepayModel model, IPopup popup, ILockedObjectsToken token, ICashRegister cashRegister)
        {
            // Here the order comes from the delivery's builder rather than from the prepay model.
            return new PrepayPopupController(model, delivery.Builder, popup, token, cashRegister, true);
        }

        public IControllerBase GetPrepayPopup(IPrepayModel model, ICashRegister cashRegister, IPopup popup, ILockedObjectsToken token)
        {
            return new PrepayPopupController(model, model.Order, popup, token, cashRegister, true);
        }

        /// <summary>
        /// The class shows no fields, so each call returns a fresh but equivalent object.
        /// </summary>
        public OrderOperations GetOrderOperations()
        {
            return new OrderOperations();
        }
    }
}
