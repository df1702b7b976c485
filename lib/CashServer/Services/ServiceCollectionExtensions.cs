/*
 * Registers ServiceFactory as the container's single IServiceFactory, the one
 * ServiceFactory.Instance later resolves.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Brarovo.CashServer.Services
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection ConfigureServiceFactory(this IServiceCollection services)
        {
            return services.AddSingleton<IServiceFactory, ServiceFactory>();
        }
    }
}
