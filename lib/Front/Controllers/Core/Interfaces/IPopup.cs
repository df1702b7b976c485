using System;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// The popup a popup state's view is shown in. A popup closed with true was confirmed.
    /// </summary>
    public interface IPopup
    {
        void Close(object result);

        /// <summary>
        /// Raised with the view's model once the view is shown: the state's controllers are made
        /// before its view, so this is where they meet the model.
        /// </summary>
        event Action<object> Shown;
    }
}
