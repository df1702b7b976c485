/*
 * Backs the payment page for a set of orders. It picks the starting payment type and sum, and
 * derives what is left to pay and the change from the orders' unpaid sums. It also decides which
 * payment types may pay and whether payment is possible, and it releases the lock holders it was
 * given.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Data.Deliveries;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.CashServer.Services.Extensions;

namespace Brarovo.CashServer.Services.Data.OrderPayments
{
    public sealed class PaymentPageData : IPaymentPageData
    {
        /// <summary>
        /// This is the caller's dictionary itself; ReleaseLocks disposes its holders and empties
        /// it.
        /// </summary>
        private readonly IDictionary<Guid, ILockHolder> lockHolders;
        private decimal sum;

        /// <summary>
        /// Without an initial payment type or sum those of the delivery's payment are taken; without
        /// either, the unpaid sum.
        /// </summary>
        public PaymentPageData(OrdersPaymentInfo ordersPaymentInfo, decimal initialSum, IPaymentType initialPaymentType,
            IDictionary<Guid, ILockHolder> lockHolders, ILockedObjectsToken token, DeliveryAdditionalPaymentData deliveryAdditionalPaymentData)
        {
            OrdersPaymentInfo = ordersPaymentInfo;
            this.lockHolders = lockHolders;
            LockedObjectsToken = token;
            PaymentTypes = ServiceFactory.Instance.ServerEntities.GetAll<PaymentType>();
            SelectedPaymentType = initialPaymentType ?? deliveryAdditionalPaymentData?.PaymentType;
            // Needs OrdersPaymentInfo to be set above. Only a positive initialSum counts;
            // otherwise the delivery's sum is taken, even when it is zero, or, without delivery
            // data, Remaining.
            sum = initialSum > 0 ? initialSum : deliveryAdditionalPaymentData?.Sum ?? Remaining;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public OrdersPaymentInfo OrdersPaymentInfo { get; }

        public ILockedObjectsToken LockedObjectsToken { get; }

        public IReadOnlyList<IPaymentType> PaymentTypes { get; }

        public IPaymentType SelectedPaymentType { get; set; }

        public decimal Remaining
        {
            // Unpaid sums of 120 and -150 add up to -30, which is shown as 0.
            get { return Math.Max(0, OrdersPaymentInfo.Orders.Sum(order => order.GetUnpaidSum())); }
        }

        public decimal Sum
        {
            get { return sum; }
            set
            {
                // The event is raised on every set, whether or not the value changed.
                sum = value;
                Update();
            }
        }

        public decimal Change
        {
            // A Sum of 150 against a Remaining of 120 gives 30; a Sum of 100 gives 0.
            get { return Math.Max(0, Sum - Remaining); }
        }

        public bool GetFilter(object paymentType)
        {
            // Takes an object so that it can filter an untyped list; any payment type that is not
            // a credit type passes.
            return !(paymentType is ICreditPaymentType credit) || credit.UseInDeliveryForCounteragents
                || !OrdersPaymentInfo.Orders.OfType<IDeliveryOrder>().Any();
        }

        public bool CanPay()
        {
            // A single closed order among the orders blocks payment.
            return SelectedPaymentType != null && GetFilter(SelectedPaymentType) && Sum >= Remaining
                && OrdersPaymentInfo.Orders.All(order => !order.CloseTime.HasValue);
        }

        /// <summary>
        /// Every property may have changed.
        /// </summary>
        public void Update()
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(null));
        }

        public void ReleaseLocks()
        {
            // Because the dictionary is cleared after its holders are disposed, a second call
            // disposes nothing again.
            foreach (var lockHolder in lockHolders.Values)
                lockHolder.Dispose();
            lockHolders.Clear();
        }
    }
}
