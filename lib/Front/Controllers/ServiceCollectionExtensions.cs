/*
 * Registers ControllerFactory as the one shared IControllerFactory instance in a
 * dependency-injection service collection and returns the collection for chaining.
 */
using Microsoft.Extensions.DependencyInjection;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Controllers
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection RegisterControllerFactory(this IServiceCollection services)
        {
            return services.AddSingleton<IControllerFactory, ControllerFactory>();
        }
    }
}
