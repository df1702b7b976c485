using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Services.Data.LockInfo;

namespace Brarovo.CashServer.Services.Extensions
{
    public static class LockableExtensions
    {
        /// <summary>
        /// The terminal's locks: the entity's id and the holder that took its lock.
        /// </summary>
        private static readonly Dictionary<Guid, LockHolder> Locks = new Dictionary<Guid, LockHolder>();

        /// <summary>
        /// Locks the entities whose locks the token does not hold yet; throws, taking none, when
        /// another token holds one of them. The holder's token covers all the entities, and
        /// disposing the holder releases only the locks it took.
        /// </summary>
        public static ILockHolder GetLock(this IEnumerable<ILockable> entities, ILockedObjectsToken token)
        {
            var ids = entities.Select(entity => entity.Id).Distinct().ToList();
            lock (Locks)
            {
                var lockedElsewhere = ids.Where(id => Locks.ContainsKey(id) && !token.LockedIds.Contains(id)).ToList();
                if (lockedElsewhere.Count > 0)
                    throw new InvalidOperationException("Entity " + lockedElsewhere[0] + " is locked by another screen.");

                var holder = new LockHolder(new LockedObjectsToken(ids), ids.Where(id => !Locks.ContainsKey(id)).ToList());
                foreach (var id in holder.TakenIds)
                    Locks.Add(id, holder);
                return holder;
            }
        }

        private sealed class LockHolder : ILockHolder
        {
            public LockHolder(ILockedObjectsToken lockedObjects, List<Guid> takenIds)
            {
                LockedObjects = lockedObjects;
                TakenIds = takenIds;
            }

            public ILockedObjectsToken LockedObjects { get; }

            public List<Guid> TakenIds { get; }

            public void Dispose()
            {
                lock (Locks)
                {
                    TakenIds.ForEach(id => Locks.Remove(id));
                    TakenIds.Clear();
                }
            }
        }
    }
}
