using System;
using System.Collections.Generic;

namespace Brarovo.CashServer.Services.Data.LockInfo
{
    /// <summary>
    /// The locks a screen holds: the ids of the entities they lock.
    /// </summary>
    public interface ILockedObjectsToken
    {
        IReadOnlyCollection<Guid> LockedIds { get; }

        /// <summary>
        /// Throws when the token does not hold the entity's lock.
        /// </summary>
        void VerifyLock(ILockable entity);
    }
}
