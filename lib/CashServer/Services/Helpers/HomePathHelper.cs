using System;
using System.IO;

namespace Brarovo.CashServer.Services.Helpers
{
    public static class HomePathHelper
    {
        public static string HomePath { get; private set; }

        public static string ConfigFile => Path.Combine(HomePath, "Config.xml");

        public static string LogsPath => Path.Combine(HomePath, "Logs");

        /// <summary>
        /// The terminal's entities storage: one XML file a kind of entity.
        /// </summary>
        public static string EntitiesPath => Path.Combine(HomePath, "Entities");

        /// <summary>
        /// A program installed under Program Files may not write beside itself, so its home is then
        /// in the user's local application data.
        /// </summary>
        public static void InitOverridedHomePath(bool appHasWriteRestrictions)
        {
            HomePath = appHasWriteRestrictions
                ? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData, Environment.SpecialFolderOption.Create), "velvoBex.Net")
                : AppContext.BaseDirectory;
            Directory.CreateDirectory(HomePath);
            // The host's logging reads the log config as soon as the host is built, before
            // LogFactory configures the log, and the config names its folder by this property.
            log4net.GlobalContext.Properties["LogsPath"] = LogsPath;
        }
    }
}
