using System.Collections.Generic;
using System.ComponentModel;
using Brarovo.CashServer.Services.Data.LockInfo;

namespace Brarovo.CashServer.Services.Data.OrderPayments
{
    /// <summary>
    /// What the payment page shows and pays: the orders, the payment types and the sums.
    /// </summary>
    public interface IPaymentPageData : INotifyPropertyChanged
    {
        OrdersPaymentInfo OrdersPaymentInfo { get; }

        /// <summary>
        /// The page's locks, which the orders are saved under.
        /// </summary>
        ILockedObjectsToken LockedObjectsToken { get; }

        IReadOnlyList<IPaymentType> PaymentTypes { get; }

        IPaymentType SelectedPaymentType { get; set; }

        /// <summary>
        /// What is left to pay of the orders.
        /// </summary>
        decimal Remaining { get; }

        /// <summary>
        /// What the guest gives.
        /// </summary>
        decimal Sum { get; set; }

        decimal Change { get; }

        /// <summary>
        /// Whether the payment type may pay the orders: a credit type pays a delivery only when it
        /// is used for counteragents' deliveries.
        /// </summary>
        bool GetFilter(object paymentType);

        /// <summary>
        /// A payment type that may pay is chosen, the guest gives enough and the orders are open.
        /// </summary>
        bool CanPay();

        /// <summary>
        /// Tells the view the orders' sums again.
        /// </summary>
        void Update();

        /// <summary>
        /// Releases the orders' locks that the page took.
        /// </summary>
        void ReleaseLocks();
    }
}
