using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Microsoft.Extensions.DependencyInjection;

namespace Brarovo.Front.Model
{
    public static class ServiceCollectionExtensions
    {
        public static IServiceCollection RegisterModelFactory(this IServiceCollection services)
        {
            return services.AddSingleton<IModelFactory, ModelFactory>();
        }
    }
}
