using System;
using System.Collections.Generic;
using System.ComponentModel;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.EntityBuilders.Orders;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// A payment taken for an order before it is paid: its payment type and its sum.
    /// </summary>
    public interface IPrepayModel : INotifyPropertyChanged, IDisposable
    {
        IBaseOrderBuilder Order { get; }

        /// <summary>
        /// An entry a payment type, with the type's id, so that an entry chosen before is found again.
        /// </summary>
        IReadOnlyList<IPaymentItem> Items { get; }

        IPaymentItem SelectedItem { get; set; }

        decimal Sum { get; set; }

        /// <summary>
        /// Reads the payment types again; with resetSum the sum starts again from the delivery's
        /// payment, or else from the unpaid sum.
        /// </summary>
        void Update(bool resetSum);

        /// <summary>
        /// Raised with true by the view's OK button, with false by its Cancel button.
        /// </summary>
        event Action<bool> Answered;

        void Answer(bool ok);
    }
}
