using System.Linq;
using Brarovo.CashServer.Services.Data.LockInfo;

namespace Brarovo.CashServer.Services.Extensions
{
    public static class LockedObjectsTokenExtensions
    {
        /// <summary>
        /// Holds no lock.
        /// </summary>
        public static ILockedObjectsToken Empty { get; } = new LockedObjectsToken(new System.Guid[0]);

        /// <summary>
        /// Holds the locks of both tokens.
        /// </summary>
        public static ILockedObjectsToken Concat(this ILockedObjectsToken token, ILockedObjectsToken other)
        {
            return new LockedObjectsToken(token.LockedIds.Concat(other.LockedIds));
        }
    }
}
