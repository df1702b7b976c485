/*
 * Holds an order while it is edited. Items and payments are plain lists, Close stamps the close
 * time and the cash register, and ToBaseOrder turns the builder into a saved order whose kind
 * depends on the table. AddAutomaticPayments reads its settings and payment types from the shared
 * service factory.
 */
using System;
using System.Collections.Generic;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Extensions;

namespace Brarovo.CashServer.Services.EntityBuilders.Orders
{
    public class OrderBuilder : IBaseOrderBuilder
    {
        public Guid Id { get; set; } = Guid.NewGuid();

        public int Number { get; set; }

        public IUser Waiter { get; set; }

        public ITable Table { get; set; }

        public DateTime OpenTime { get; set; } = DateTime.Now;

        public DateTime? CloseTime { get; set; }

        public ICashRegister CashRegister { get; set; }

        public Guid CashRegisterIdPrepayFailed { get; set; }

        public Guid CashRegisterIdPaymentFailed { get; set; }

        public List<IOrderItem> Items { get; } = new List<IOrderItem>();

        public List<IPaymentItem> Payments { get; } = new List<IPaymentItem>();

        /// <summary>
        /// The explicit interface members give IBaseOrder the lists as sequences, while the public
        /// properties expose them for adding.
        /// </summary>
        IEnumerable<IOrderItem> IBaseOrder.Items
        {
            get { return Items; }
        }

        IEnumerable<IPaymentItem> IBaseOrder.Payments
        {
            get { return Payments; }
        }

        public void AddPayment(IPaymentType paymentType, decimal sum)
        {
            // Only the payment type's id is stored, not the type itself.
            Payments.Add(new PaymentItem { PaymentTypeId = paymentType.Id, Sum = sum });
        }

        public void Close(ICashRegister cashRegister)
        {
            CloseTime = DateTime.Now;
            CashRegister = cashRegister;
        }

        public bool? AddAutomaticPayments()
        {
            var paymentTypeId = ServiceFactory.Instance.Config.AutomaticPaymentTypeId;
            // For charged items of 50 and payments of 30, this is 20, which becomes the automatic
            // payment.
            var unpaidSum = this.GetUnpaidSum();
            // A fully paid or overpaid order gets nothing added.
            if (!paymentTypeId.HasValue || unpaidSum <= 0)
                return null;
            var paymentType = ServiceFactory.Instance.ServerEntities.TryGet<PaymentType>(paymentTypeId.Value);
            // A type id in the settings that names no back-office payment type gives false and
            // leaves the payments as they were.
            if (paymentType == null)
                return false;
            AddPayment(paymentType, unpaidSum);
            return true;
        }

        public virtual IBaseOrderEntity ToBaseOrder()
        {
            // Without a table the order is saved as a plain order, otherwise as a table service
            // order; DeliveryOrderBuilder overrides this.
            return Table == null ? new OrderEntity(this) : new TableServiceOrderEntity(this);
        }
    }
}
