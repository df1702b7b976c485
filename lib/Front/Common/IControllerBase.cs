using System;

namespace Brarovo.Front.Common
{
    /// <summary>
    /// A controller lives while its screen or popup is shown and is disposed when it is left.
    /// </summary>
    public interface IControllerBase : IDisposable
    {
    }
}
