using Microsoft.Extensions.DependencyInjection;
using Unity;
using Brarovo.Common;
using Brarovo.Front.Common.MVCFramework;

namespace Brarovo.Front.Views
{
    public static class ServiceCollectionExtensions
    {
        /// <summary>
        /// The one view factory is found both in the UI framework's factory container and in the
        /// program's container.
        /// </summary>
        public static IServiceCollection RegisterViewFactory(this IServiceCollection services)
        {
            var viewFactory = new ViewFactory();
            UnityHelper.GetFactoryContainer().RegisterInstance<IViewFactory>(viewFactory);
            return services.AddSingleton<IViewFactory>(viewFactory);
        }
    }
}
