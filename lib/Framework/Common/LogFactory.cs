/*
 * Hands out log4net loggers named after a type and loads log4net settings from a file. A single
 * static instance is shared.
 */
using System;
using System.IO;
using log4net;
using log4net.Config;

namespace Brarovo.Framework.Common
{
    public class LogFactory
    {
        public static LogFactory Instance { get; } = new LogFactory();

        public ILog GetLogger(Type type)
        {
            return LogManager.GetLogger(type);
        }

        public ILog GetLogger<T>()
        {
            return GetLogger(typeof(T));
        }

        /// <summary>
        /// The config file names the logs folder as %property{LogsPath}.
        /// </summary>
        public void ConfigureFromConfig(string configFile, string logsPath)
        {
            // This must be set before Configure, because Configure reads the file and builds
            // appenders that use the property.
            GlobalContext.Properties["LogsPath"] = logsPath;
            // Applies the file to the log repository of this assembly.
            XmlConfigurator.Configure(LogManager.GetRepository(typeof(LogFactory).Assembly), new FileInfo(configFile));
        }
    }
}
