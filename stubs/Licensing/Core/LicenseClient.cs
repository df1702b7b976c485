// Stands in for the licence server, which is not rebuilt: it always refuses, so the licensed
// functions (the payment page among them) are never entered.
using System;

namespace Brarovo.Licensing.Core
{
    public static class LicenseClient
    {
        /// <summary>
        /// A connection holding the modules' licences while it is open; null when refused.
        /// </summary>
        public static IDisposable TryConnect(int[] moduleIds)
        {
            return null;
        }
    }
}
