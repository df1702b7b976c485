/*
 * Registers the shared LogFactory.Instance as a singleton, so resolving LogFactory always yields
 * that same object.
 */
using Microsoft.Extensions.DependencyInjection;

namespace Brarovo.Framework.Common.Log
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection RegisterLogFactory(this IServiceCollection services)
        {
            return services.AddSingleton(LogFactory.Instance);
        }
    }
}
