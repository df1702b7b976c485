/*
 * Gives controllers static access to the view manager and the controller factory. Each read looks
 * the service up in the runtime container again instead of keeping a copy.
 */
using Brarovo.Framework.Common.DependencyInjection;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Controllers.Core
{
    public abstract class Controller
    {
        /// <summary>
        /// The container's single instance.
        /// </summary>
        public static IViewManager ViewManager
        {
            get { return (IViewManager)RuntimeProxyContainer.Services.GetService(typeof(IViewManager)); }
        }

        /// <summary>
        /// The container's single instance.
        /// </summary>
        public static IControllerFactory Controllers
        {
            get { return (IControllerFactory)RuntimeProxyContainer.Services.GetService(typeof(IControllerFactory)); }
        }
    }
}
