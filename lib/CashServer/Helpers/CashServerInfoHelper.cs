using System.IO;
using Brarovo.CashServer.Services.Helpers;

namespace Brarovo.CashServer.Helpers
{
    public static class CashServerInfoHelper
    {
        private static string LastShutdownFile => Path.Combine(HomePathHelper.HomePath, "LastShutdownIsCorrect");

        public static void SetLastShutdownIsCorrect()
        {
            File.WriteAllText(LastShutdownFile, bool.TrueString);
        }

        /// <summary>
        /// Whether the program ended correctly last time (a first start counts as correct); the
        /// mark is cleared, so that a run which does not end correctly leaves it unset.
        /// </summary>
        public static bool TakeLastShutdownIsCorrect()
        {
            var correct = !File.Exists(LastShutdownFile) || File.ReadAllText(LastShutdownFile) == bool.TrueString;
            File.WriteAllText(LastShutdownFile, bool.FalseString);
            return correct;
        }
    }
}
