/*
 * Registers ServiceClientFactory as the container's single IServiceClientFactory; the container
 * supplies its token store.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Brarovo.CashServer.Sync
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection RegisterServiceClientFactory(this IServiceCollection services)
        {
            return services.AddSingleton<IServiceClientFactory, ServiceClientFactory>();
        }
    }
}
