using System.IO;
using Brarovo.CashServer.Services.Helpers;

namespace Brarovo.CashServer.Helpers
{
    public static class CashServerInfoHelper
    {
        public static void SetLastShutdownIsCorrect()
        {
            File.WriteAllText(Path.Combine(HomePathHelper.HomePath, "LastShutdownIsCorrect"), bool.TrueString);
        }
    }
}
