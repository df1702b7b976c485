using System;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// A closed order as the list of closed orders shows it.
    /// </summary>
    public interface IClosedOrderInfoModel
    {
        int Number { get; }

        DateTime CloseTime { get; }

        /// <summary>
        /// Paid at least partly through the fiscal cash register, so there is a cheque of it.
        /// </summary>
        bool HasFiscalPayments { get; }

        int TableNumber { get; }

        string SectionName { get; }

        bool IsFastFoodOrder { get; }

        decimal Sum { get; }

        string WaiterName { get; }
    }
}
