using System;

namespace Brarovo.CashServer.Services.Data.LockInfo
{
    /// <summary>
    /// Locks taken for a screen; disposing it releases them.
    /// </summary>
    public interface ILockHolder : IDisposable
    {
        ILockedObjectsToken LockedObjects { get; }
    }
}
