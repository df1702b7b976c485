// Stand-in for the Braratro Card 5.1 loyalty system's licence server (a server, not rebuilt here):
// it always refuses, so no licence connection is ever given.
using System;

namespace Brarovo.CashServer.Services
{
    public class BraratroCard51Service
    {
        /// <summary>
        /// The loyalty system's licence connection, held until it is disposed; null when the licence
        /// refuses.
        /// </summary>
        public IDisposable CheckLicenseConnectionOrGetNew()
        {
            return null;
        }
    }
}
