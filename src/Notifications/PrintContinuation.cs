using System.Linq;
using System.Threading.Tasks;
using log4net;
using Microsoft.Extensions.DependencyInjection;
using Brarovo.CashServer.Agent.Print;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.DependencyInjection;
using Brarovo.Front.Common.Ui.Core;
using Brarovo.Front.Localization.Resources;

namespace Brarovo.Front.Main.Notifications
{
    public static class PrintContinuation
    {
        private static ILog Log
        {
            get { return LogFactory.Instance.GetLogger(typeof(PrintContinuation)); }
        }

        /// <summary>
        /// Every failed result, and a print task that failed as a whole, is logged and told to the
        /// user, with the order number when there is one. The results are passed on.
        /// </summary>
        public static Task<AgentPostResult[]> ContinueWithStandardPrintContinuation(this Task<AgentPostResult[]> task, PrintHeleprData helperData = null)
        {
            return task.ContinueWith(t =>
            {
                var results = t.IsFaulted ? new[] { AgentPostResult.Failed(t.Exception.GetBaseException().Message) } : t.Result;
                foreach (var failed in results.Where(result => !result.Success))
                    Report(failed.ErrorText, helperData?.OrderNumber);
                return results;
            }, TaskScheduler.Default);
        }

        private static void Report(string errorText, int? orderNumber)
        {
            var message = orderNumber.HasValue
                ? string.Format(CommonUILocalResources.OrderPrintFailedFormat, orderNumber, errorText)
                : string.Format(CommonUILocalResources.PrintFailedFormat, errorText);
            Log.Warn(message);
            RuntimeProxyContainer.Services.GetRequiredService<IUserInteractionService>().NotifyError(message);
        }
    }
}
