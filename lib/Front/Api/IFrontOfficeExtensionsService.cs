using System;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.Front.Api
{
    /// <summary>
    /// The notifications the program sends to the plugins' extensions, which subscribe to its events.
    /// </summary>
    public interface IFrontOfficeExtensionsService
    {
        event Action UnknownScreenChanged;

        event Action<IBaseOrderEntity> OrderPayScreenChanged;

        /// <summary>
        /// Raised before the payment screen of an order opens; a listener may change the order and
        /// report its progress through the given action.
        /// </summary>
        event Action<IBaseOrderEntity, Action<string>> NavigatingToPaymentScreen;

        bool HasNavigatingToPaymentScreenListeners { get; }

        void NotifyOnUnknownScreenChanged();

        void NotifyOnOrderPayScreenChanged(IBaseOrderEntity order);

        void NotifyOnNavigatingToPaymentScreen(IBaseOrderEntity order, Action<string> showProgress);
    }
}
