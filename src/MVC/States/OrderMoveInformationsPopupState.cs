/*
 * Shows move information for one order in a popup. Entering the state builds a controller from the
 * popup, the order and the lock token, registers it with AddDisposable, then returns a view bound
 * to the same order.
 */
using System;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Views;

namespace Brarovo.Front.Main.MVC.States
{
    internal class OrderMoveInformationsPopupState : PopupState
    {
        private readonly IOrderModel order;
        private readonly ILockedObjectsToken lockedObjectsToken;

        /// <summary>
        /// Both arguments are required; a null one throws ArgumentNullException before any field is
        /// set.
        /// </summary>
        public OrderMoveInformationsPopupState(IOrderModel order, ILockedObjectsToken token)
        {
            if (order == null)
            {
                throw new ArgumentNullException(nameof(order));
            }

            if (token == null)
            {
                throw new ArgumentNullException(nameof(token));
            }
            this.order = order;
            lockedObjectsToken = token;
        }

        public override Common.MVCFramework.View Enter(IPopup popup)
        {
            AddDisposable(ControllerFactory.GetOrderMoveOperationsPopup(popup, order, lockedObjectsToken));
            return GetView<OrderMoveInformationsPopupView>(order);
        }
    }
}
