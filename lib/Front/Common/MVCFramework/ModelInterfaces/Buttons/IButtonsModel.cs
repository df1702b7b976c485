using System.Collections.Generic;
using System.Windows.Input;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces.Buttons
{
    /// <summary>
    /// A row of buttons, one an object.
    /// </summary>
    public interface IButtonsModel<TObj>
    {
        IReadOnlyList<IButtonModel<TObj>> Buttons { get; }

        /// <summary>
        /// The controller's; its parameter is the button clicked.
        /// </summary>
        ICommand ClickCommand { get; set; }
    }
}
