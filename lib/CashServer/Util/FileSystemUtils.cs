using System.IO;
using log4net;
using Brarovo.CashServer.Services.Helpers;

namespace Brarovo.CashServer.Util
{
    public static class FileSystemUtils
    {
        /// <summary>
        /// The terminal then starts with no entities and takes them anew.
        /// </summary>
        public static void DeleteEntitiesStorage(ILog logger)
        {
            if (!Directory.Exists(HomePathHelper.EntitiesPath))
                return;
            Directory.Delete(HomePathHelper.EntitiesPath, true);
            logger.Info("Entities storage deleted: " + HomePathHelper.EntitiesPath);
        }
    }
}
