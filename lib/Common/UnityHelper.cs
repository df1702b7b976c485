using Unity;

namespace Brarovo.Common
{
    public static class UnityHelper
    {
        private static readonly IUnityContainer FactoryContainer = new UnityContainer();

        /// <summary>
        /// The container of the factories the UI framework finds by their interface.
        /// </summary>
        public static IUnityContainer GetFactoryContainer()
        {
            return FactoryContainer;
        }
    }
}
