/*
 * Holds a prepayment dialog's state: the payment items, the chosen item and the sum. Each change
 * raises PropertyChanged, so a bound view refreshes. Update rebuilds the items from the server's
 * payment types and can reset the sum. The user's decision goes out through Answer, which raises
 * Answered. Dispose drops every handler of both events.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.CashServer.Services.Extensions;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public sealed class PrepayModel : IPrepayModel
    {
        private readonly DeliveryAdditionalPaymentData deliveryAdditionalPaymentData;
        private IPaymentItem selectedItem;
        private decimal sum;

        public PrepayModel(IBaseOrderBuilder order, DeliveryAdditionalPaymentData deliveryAdditionalPaymentData)
        {
            Order = order;
            this.deliveryAdditionalPaymentData = deliveryAdditionalPaymentData;
            // Order and the delivery data are assigned first because Update reads both. Its
            // notifications here reach no one, since nothing can have subscribed yet.
            Update(true);
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public event Action<bool> Answered;

        public IBaseOrderBuilder Order { get; }

        /// <summary>
        /// Replaced as a whole on each Update, never changed in place.
        /// </summary>
        public IReadOnlyList<IPaymentItem> Items { get; private set; }

        public IPaymentItem SelectedItem
        {
            get { return selectedItem; }
            set
            {
                selectedItem = value;
                OnPropertyChanged(nameof(SelectedItem));
            }
        }

        public decimal Sum
        {
            get { return sum; }
            set
            {
                sum = value;
                OnPropertyChanged(nameof(Sum));
            }
        }

        public void Update(bool resetSum)
        {
            // Each item takes the payment type's id as both its Id and its PaymentTypeId.
            Items = ServiceFactory.Instance.ServerEntities.GetAll<PaymentType>()
                .Select(paymentType => new PaymentItem { Id = paymentType.Id, PaymentTypeId = paymentType.Id })
                .ToList();
            OnPropertyChanged(nameof(Items));
            // With resetSum false the current Sum is kept. Otherwise it is the delivery data's sum
            // or the unpaid sum floored at zero: an unpaid sum of 100 gives 100, and an overpaid
            // order at -20 gives 0.
            if (resetSum)
                Sum = deliveryAdditionalPaymentData?.Sum ?? Math.Max(0, Order.GetUnpaidSum());
        }

        public void Answer(bool ok)
        {
            // Only raises the event; with no subscriber the call does nothing.
            Answered?.Invoke(ok);
        }

        /// <summary>
        /// The view and the controller no longer hear from the model.
        /// </summary>
        public void Dispose()
        {
            PropertyChanged = null;
            Answered = null;
        }

        private void OnPropertyChanged(string propertyName)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }
    }
}
