/*
 * Checks that the empty lock token holds no ids and refuses VerifyLock with
 * InvalidOperationException, and that Concat yields a token verifying the locks of exactly the ids
 * in both tokens.
 */
using System;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.CashServer.Services.Extensions;
using Xunit;

namespace velvoBex.Net.Tests.Screens
{
    public class LockedObjectsTokenTests
    {
        /// <summary>
        /// A bare ILockable with a fresh GUID, so each instance is an object no token holds.
        /// </summary>
        private sealed class Lockable : ILockable
        {
            public Guid Id { get; } = Guid.NewGuid();
        }

        [Fact]
        public void EmptyHoldsNoLock()
        {
            Assert.Empty(LockedObjectsTokenExtensions.Empty.LockedIds);
            Assert.Throws<InvalidOperationException>(() => LockedObjectsTokenExtensions.Empty.VerifyLock(new Lockable()));
        }

        [Fact]
        public void ConcatHoldsTheLocksOfBothTokensOnly()
        {
            Lockable first = new Lockable(), second = new Lockable();

            var token = new LockedObjectsToken(new[] { first.Id }).Concat(new LockedObjectsToken(new[] { second.Id }));

            token.VerifyLock(first);
            token.VerifyLock(second);
            Assert.Throws<InvalidOperationException>(() => token.VerifyLock(new Lockable()));
        }
    }
}
