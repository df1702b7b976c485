using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.CashServer.Services.EntityBuilders.Orders
{
    /// <summary>
    /// An order while it is being edited.
    /// </summary>
    public interface IBaseOrderBuilder : IBaseOrder
    {
        void AddPayment(IPaymentType paymentType, decimal sum);

        /// <summary>
        /// Closes the order now on the cash register.
        /// </summary>
        void Close(ICashRegister cashRegister);

        /// <summary>
        /// Adds the payments the settings add by themselves: the unpaid sum by the automatic payment
        /// type. Null when they name none or nothing is left to pay; false when the type they name
        /// is unknown.
        /// </summary>
        bool? AddAutomaticPayments();

        /// <summary>
        /// The order as it is now, to be saved.
        /// </summary>
        IBaseOrderEntity ToBaseOrder();
    }
}
