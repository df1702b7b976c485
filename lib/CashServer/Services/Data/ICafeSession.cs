/*
 * A numbered cash register session; its CloseTime is null while it is still open.
 */
using System;

namespace Brarovo.CashServer.Services.Data
{
    public interface ICafeSession : IEntity
    {
        int Number { get; }

        ICashRegister CashRegister { get; }

        DateTime OpenTime { get; }

        DateTime? CloseTime { get; }
    }
}
