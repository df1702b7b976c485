using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Hosting;

namespace Brarovo.Front.Api.Host.Core
{
    /// <summary>
    /// The experimental API: plugins loaded into the program get the services it offers.
    /// </summary>
    public static class ApiHostBuilderExtensions
    {
        public static IHostBuilder ConfigureApiHost(this IHostBuilder builder)
        {
            return builder.ConfigureServices(services => services.AddHostedService<ApiHost>());
        }

        /// <summary>
        /// Every non-abstract IFrontPlugin of each assembly in the folder (beside the program) is a
        /// plugin the API host starts.
        /// </summary>
        public static IHostBuilder LoadPlugins(this IHostBuilder builder, string folder)
        {
            return builder.ConfigureServices(services =>
            {
                var path = Path.Combine(AppContext.BaseDirectory, folder);
                if (!Directory.Exists(path))
                    return;
                foreach (var file in Directory.GetFiles(path, "*.dll"))
                {
                    foreach (var type in Assembly.LoadFrom(file).GetExportedTypes().Where(t => typeof(IFrontPlugin).IsAssignableFrom(t) && !t.IsAbstract))
                    {
                        // The log is configured only once the host is built, so this waits in the trace output.
                        Trace.TraceInformation("Plugin found: " + type.FullName);
                        services.AddSingleton(typeof(IFrontPlugin), type);
                    }
                }
            });
        }

        public static IHostBuilder ConfigureApiServices(this IHostBuilder builder)
        {
            return builder.ConfigureServices(services => services.AddSingleton<ApiServiceProvider>());
        }
    }
}
