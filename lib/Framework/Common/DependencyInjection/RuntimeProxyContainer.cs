using System;

namespace Brarovo.Framework.Common.DependencyInjection
{
    /// <summary>
    /// The built container, published so that the program's static entry points (ServiceFactory.Instance,
    /// Controller.ViewManager and the like) give the container's single instances.
    /// </summary>
    public static class RuntimeProxyContainer
    {
        public static IServiceProvider Services { get; set; }
    }
}
