using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services.Data.LockInfo
{
    /// <summary>
    /// An entity that one screen at a time may hold the lock of.
    /// </summary>
    public interface ILockable : IEntity
    {
    }
}
