/*
 * Asks the runtime container for the IModelFactory on every read of Instance, and casts whatever
 * it returns for that type.
 */
using Brarovo.Framework.Common.DependencyInjection;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public static class ModelFactoryBase
    {
        /// <summary>
        /// The container's single instance.
        /// </summary>
        public static IModelFactory Instance
        {
            get { return (IModelFactory)RuntimeProxyContainer.Services.GetService(typeof(IModelFactory)); }
        }
    }
}
