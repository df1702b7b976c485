/*
 * Holds an order snapshot copied from an OrderBuilder, and can turn it back into a builder. The
 * constructor copies every builder field in, and Fill copies the same fields out again. Items and
 * Payments are taken with ToList, so later changes to the builder's lists do not reach the entity.
 * Subclasses override CreateBuilder with their own builder type and call Fill for the shared
 * fields.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.EntityBuilders.Orders;

namespace Brarovo.CashServer.Data
{
    /// <summary>
    /// A saved order; it does not change, a new one replaces it. One of this class itself is a
    /// fast food order.
    /// </summary>
    public class OrderEntity : IBaseOrderEntity
    {
        public OrderEntity(OrderBuilder builder)
        {
            Id = builder.Id;
            Number = builder.Number;
            Waiter = builder.Waiter;
            Table = builder.Table;
            OpenTime = builder.OpenTime;
            CloseTime = builder.CloseTime;
            CashRegister = builder.CashRegister;
            CashRegisterIdPrepayFailed = builder.CashRegisterIdPrepayFailed;
            CashRegisterIdPaymentFailed = builder.CashRegisterIdPaymentFailed;
            // ToList gives the entity its own lists, but the item and payment objects themselves
            // stay shared with the builder.
            Items = builder.Items.ToList();
            Payments = builder.Payments.ToList();
        }

        public Guid Id { get; }

        public int Number { get; }

        public IUser Waiter { get; }

        public ITable Table { get; }

        public DateTime OpenTime { get; }

        public DateTime? CloseTime { get; }

        public ICashRegister CashRegister { get; }

        public Guid CashRegisterIdPrepayFailed { get; }

        public Guid CashRegisterIdPaymentFailed { get; }

        public IEnumerable<IOrderItem> Items { get; }

        public IEnumerable<IPaymentItem> Payments { get; }

        public virtual IBaseOrderBuilder CreateBuilder()
        {
            return Fill(new OrderBuilder());
        }

        /// <summary>
        /// Fill is generic so an override gets back its own builder type, as DeliveryOrderEntity
        /// does.
        /// </summary>
        protected T Fill<T>(T builder) where T : OrderBuilder
        {
            builder.Id = Id;
            builder.Number = Number;
            builder.Waiter = Waiter;
            builder.Table = Table;
            builder.OpenTime = OpenTime;
            builder.CloseTime = CloseTime;
            builder.CashRegister = CashRegister;
            builder.CashRegisterIdPrepayFailed = CashRegisterIdPrepayFailed;
            builder.CashRegisterIdPaymentFailed = CashRegisterIdPaymentFailed;
            // AddRange appends to whatever the builder's lists already hold, so Fill expects a
            // freshly created builder.
            builder.Items.AddRange(Items);
            builder.Payments.AddRange(Payments);
            return builder;
        }
    }
}
