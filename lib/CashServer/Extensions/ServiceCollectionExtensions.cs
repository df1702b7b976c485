using Microsoft.Extensions.DependencyInjection;
using Brarovo.CashServer.Services;

namespace Brarovo.CashServer.Extensions
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// The cash server that starts the terminal's services.
        /// </summary>
        public static IServiceCollection ConfigureCashServerServices(this IServiceCollection services)
        {
            return services.AddSingleton<CashServerService>();
        }
    }
}
