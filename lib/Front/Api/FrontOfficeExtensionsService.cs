/*
 * Carries screen events from the program to plugins. The program calls a Notify method, which
 * raises the matching event for its subscribers and does nothing when there are none.
 */
using System;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.Front.Api
{
    public sealed class FrontOfficeExtensionsService : IFrontOfficeExtensionsService
    {
        public event Action UnknownScreenChanged;

        public event Action<IBaseOrderEntity> OrderPayScreenChanged;

        public event Action<IBaseOrderEntity, Action<string>> NavigatingToPaymentScreen;

        /// <summary>
        /// True once any handler is attached to NavigatingToPaymentScreen.
        /// </summary>
        public bool HasNavigatingToPaymentScreenListeners
        {
            get { return NavigatingToPaymentScreen != null; }
        }

        public void NotifyOnUnknownScreenChanged()
        {
            UnknownScreenChanged?.Invoke();
        }

        public void NotifyOnOrderPayScreenChanged(IBaseOrderEntity order)
        {
            OrderPayScreenChanged?.Invoke(order);
        }

        /// <summary>
        /// Handlers get the order and a callback that takes a progress message to show.
        /// </summary>
        public void NotifyOnNavigatingToPaymentScreen(IBaseOrderEntity order, Action<string> showProgress)
        {
            NavigatingToPaymentScreen?.Invoke(order, showProgress);
        }
    }
}
