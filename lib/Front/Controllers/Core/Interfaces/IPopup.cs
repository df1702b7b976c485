namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// The popup a popup state's view is shown in. A popup closed with true was confirmed.
    /// </summary>
    public interface IPopup
    {
        void Close(object result);
    }
}
