using System;
using log4net;

namespace Brarovo.Framework.Common.Log
{
    /// <summary>
    /// Can be made before log4net is configured: the logger is taken on each read of Log.
    /// </summary>
    public class LogWrapper
    {
        private readonly Type type;

        public LogWrapper(Type type)
        {
            this.type = type;
        }

        public ILog Log => LogFactory.Instance.GetLogger(type);
    }
}
