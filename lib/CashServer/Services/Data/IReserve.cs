using System;
using System.Collections.Generic;

namespace Brarovo.CashServer.Services.Data
{
    public interface IReserve : IEntity
    {
        ICustomer Customer { get; }

        IReadOnlyCollection<ITable> Tables { get; }

        DateTime EstimatedStartTime { get; }

        int GuestsCount { get; }

        string Comment { get; }
    }
}
