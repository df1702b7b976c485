using Brarovo.Front.Common.MVCFramework;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// A screen that gives the view manager its view.
    /// </summary>
    public interface IViewState
    {
        View View { get; }
    }
}
