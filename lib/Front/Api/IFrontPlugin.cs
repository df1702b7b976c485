using System;

namespace Brarovo.Front.Api
{
    /// <summary>
    /// A plugin of the program's API: it starts with the services the API offers and is disposed
    /// when the program stops.
    /// </summary>
    public interface IFrontPlugin : IDisposable
    {
        void Start(IServiceProvider apiServices);
    }
}
