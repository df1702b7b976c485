using System;
using System.Collections.Generic;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.CashServer.Services.Data
{
    public interface IReserve : IEntity
    {
        ICustomer Customer { get; }

        IReadOnlyCollection<ITable> Tables { get; }

        DateTime EstimatedStartTime { get; }

        int GuestsCount { get; }

        string Comment { get; }

        /// <summary>
        /// What a banquet has ordered beforehand; null for a reserve with no order.
        /// </summary>
        IBaseOrder Order { get; }
    }
}
