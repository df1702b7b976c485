/*
 * Gives the IMainController registered in RuntimeProxyContainer's services. It is looked up and
 * cast anew on each read, and nothing is cached here.
 */
using Brarovo.Framework.Common.DependencyInjection;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Main
{
    public static class MainControllerInstance
    {
        /// <summary>
        /// The container's single instance.
        /// </summary>
        public static IMainController Instance
        {
            get { return (IMainController)RuntimeProxyContainer.Services.GetService(typeof(IMainController)); }
        }
    }
}
