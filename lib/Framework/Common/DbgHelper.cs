using System.Diagnostics;
using Brarovo.CashServer.Services;

namespace Brarovo.Framework.Common
{
    public static class DbgHelper
    {
        public static bool IsDebuggerAttached
        {
            get { return Debugger.IsAttached; }
        }

        /// <summary>
        /// In debug mode with AttachDebugger set, a start without a debugger asks for one.
        /// </summary>
        public static void AttachDebuggerIfPresent()
        {
            var config = ServiceFactory.Instance.Config;
            if (config.DebugMode && config.CashServerDebugConfig.AttachDebugger && !Debugger.IsAttached)
                Debugger.Launch();
        }
    }
}
