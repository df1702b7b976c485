/*
 * Plain data of a closed order found by the past orders search: its header fields, with lists of
 * item lines and payment lines.
 */
using System;
using System.Collections.Generic;

namespace Brarovo.CashServer.Services.Data.PastOrders
{
    /// <summary>
    /// A closed order as the past orders search finds it.
    /// </summary>
    public class PastOrderDto
    {
        public int Number { get; set; }

        public DateTime CloseTime { get; set; }

        public string WaiterName { get; set; }

        /// <summary>
        /// The lists start empty rather than null, so lines can be added to a new order at once.
        /// </summary>
        public List<PastOrderItemDto> Items { get; set; } = new List<PastOrderItemDto>();

        public List<PastOrderPaymentDto> Payments { get; set; } = new List<PastOrderPaymentDto>();
    }

    public class PastOrderItemDto
    {
        public string Name { get; set; }

        public decimal Amount { get; set; }

        public decimal Sum { get; set; }
    }

    public class PastOrderPaymentDto
    {
        public string PaymentTypeName { get; set; }

        public decimal Sum { get; set; }
    }
}
