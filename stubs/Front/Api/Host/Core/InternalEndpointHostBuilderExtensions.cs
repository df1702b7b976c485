// Stand-in for the internal API's endpoint (a server for API clients outside the program, not
// rebuilt here): plugins are served in-process through ApiServiceProvider only; at start it logs
// that no endpoint listens.
using System.Diagnostics;
using Microsoft.Extensions.Hosting;

namespace Brarovo.Front.Api.Host.Core
{
    public static class InternalEndpointHostBuilderExtensions
    {
        public static IHostBuilder InitInternalEndpoint(this IHostBuilder builder)
        {
            return builder.ConfigureServices(services =>
                Trace.TraceWarning("The internal API is served to in-process plugins only; no endpoint listens for other clients."));
        }
    }
}
