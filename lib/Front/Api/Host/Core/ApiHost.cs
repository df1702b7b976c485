/*
 * Each plugin is started in list order with the same ApiServiceProvider, and a log line naming its
 * type is written just before its start. Stopping disposes the plugins in the same order. Both
 * methods finish synchronously and ignore the cancellation token.
 */
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Brarovo.Framework.Common;

namespace Brarovo.Front.Api.Host.Core
{
    /// <summary>
    /// Starts the loaded plugins with the host and disposes them when it stops.
    /// </summary>
    public sealed class ApiHost : Microsoft.Extensions.Hosting.IHostedService
    {
        private readonly IReadOnlyList<IFrontPlugin> plugins;
        private readonly ApiServiceProvider apiServices;

        public ApiHost(IEnumerable<IFrontPlugin> plugins, ApiServiceProvider apiServices)
        {
            // Copied into a list once, so start and stop work on the same plugins in the same
            // order.
            this.plugins = plugins.ToList();
            this.apiServices = apiServices;
        }

        public Task StartAsync(CancellationToken cancellationToken)
        {
            foreach (var plugin in plugins)
            {
                LogFactory.Instance.GetLogger(typeof(ApiHost)).Info("Starting plugin " + plugin.GetType().FullName);
                // If a plugin throws, the loop stops and later plugins are never started; the last
                // plugin logged is the one that failed.
                plugin.Start(apiServices);
            }
            return Task.CompletedTask;
        }

        public Task StopAsync(CancellationToken cancellationToken)
        {
            foreach (var plugin in plugins)
                plugin.Dispose();
            return Task.CompletedTask;
        }
    }
}
