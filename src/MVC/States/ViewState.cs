using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Main.MVC.States
{
    /// <summary>
    /// A state whose view is shown in a popup.
    /// </summary>
    public abstract class ViewState : BaseState
    {
        public abstract View Enter(IPopup popup);

        /// <summary>
        /// A new view of the given type showing the model.
        /// </summary>
        public static T GetView<T>(object model) where T : View, new()
        {
            return ViewFactory.GetView<T>(model);
        }
    }
}
