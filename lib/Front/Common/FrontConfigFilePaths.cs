/*
 * Gives the path of the log4net config file in the program's base directory.
 */
using System;
using System.IO;

namespace Brarovo.Front.Common
{
    public static class FrontConfigFilePaths
    {
        public static string Log => Path.Combine(AppContext.BaseDirectory, "log4net.config");
    }
}
