/*
 * Registers the model factory and the shared models as singletons in the dependency injection
 * container; each method returns the same collection it was given, so the registrations can be
 * chained.
 */
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Brarovo.Front.Model
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection RegisterModelFactory(this IServiceCollection services)
        {
            // As a singleton, every resolution of IModelFactory from one provider gets the same
            // ModelFactory.
            return services.AddSingleton<IModelFactory, ModelFactory>();
        }

        /// <summary>
        /// The models the whole program shares, which the model factory hands out.
        /// </summary>
        public static IServiceCollection RegisterModels(this IServiceCollection services)
        {
            // AddSingleton returns the collection, so the second registration is chained onto the
            // first.
            return services.AddSingleton<IActiveSessionModel, ActiveSessionModel>()
                .AddSingleton<IAllOrdersModel, AllOrdersModel>();
        }
    }
}
