using System;

namespace Brarovo.CashServer.Services.Data.Deliveries
{
    /// <summary>
    /// Where and when a delivery order goes.
    /// </summary>
    public class Delivery
    {
        /// <summary>
        /// The orders a delivery is split into share it.
        /// </summary>
        public Guid Id { get; set; } = Guid.NewGuid();

        public string Address { get; set; }

        public DateTime ExpectedTime { get; set; }

        /// <summary>
        /// How many times the delivery bill has been printed again after the first time.
        /// </summary>
        public int RepeatDeliveryBillNumber { get; set; }

        /// <summary>
        /// A saved order and the builder editing it each keep their own copy.
        /// </summary>
        public Delivery Clone()
        {
            return (Delivery)MemberwiseClone();
        }
    }
}
