using System;

namespace Brarovo.CashServer.Services.Data.Deliveries
{
    /// <summary>
    /// Where and when a delivery order goes.
    /// </summary>
    public class Delivery
    {
        public string Address { get; set; }

        public DateTime ExpectedTime { get; set; }

        /// <summary>
        /// How many times the delivery bill has been printed again after the first time.
        /// </summary>
        public int RepeatDeliveryBillNumber { get; set; }
    }
}
