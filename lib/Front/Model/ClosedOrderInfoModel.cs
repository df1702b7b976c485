/*
 * Settable summary of a closed order: its number, close time, table, section, waiter and sum, and
 * whether it has fiscal payments or is a fast-food order.
 */
using System;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public class ClosedOrderInfoModel : IClosedOrderInfoModel
    {
        public int Number { get; set; }

        public DateTime CloseTime { get; set; }

        public bool HasFiscalPayments { get; set; }

        public int TableNumber { get; set; }

        public string SectionName { get; set; }

        public bool IsFastFoodOrder { get; set; }

        public decimal Sum { get; set; }

        public string WaiterName { get; set; }
    }
}
