/*
 * Holds the ids of the locked entities and refuses, with an InvalidOperationException, any entity
 * whose id is not among them.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.CashServer.Services.Data.LockInfo
{
    public sealed class LockedObjectsToken : ILockedObjectsToken
    {
        public LockedObjectsToken(IEnumerable<Guid> lockedIds)
        {
            // Duplicates are dropped, and the given sequence is read only once, here.
            LockedIds = lockedIds.Distinct().ToList();
        }

        public IReadOnlyCollection<Guid> LockedIds { get; }

        public void VerifyLock(ILockable entity)
        {
            if (!LockedIds.Contains(entity.Id))
                throw new InvalidOperationException(entity.GetType().Name + " " + entity.Id + " is not locked by this token.");
        }
    }
}
