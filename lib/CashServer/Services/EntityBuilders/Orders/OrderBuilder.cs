using System;
using System.Collections.Generic;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;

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

        public List<IOrderItem> Items { get; } = new List<IOrderItem>();

        public List<IPaymentItem> Payments { get; } = new List<IPaymentItem>();

        IEnumerable<IOrderItem> IBaseOrder.Items
        {
            get { return Items; }
        }

        IEnumerable<IPaymentItem> IBaseOrder.Payments
        {
            get { return Payments; }
        }
    }
}
