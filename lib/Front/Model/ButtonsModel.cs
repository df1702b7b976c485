/*
 * Holds a fixed list of buttons, copied once from the given sequence, and the command the view
 * runs when one is clicked.
 */
using System.Collections.Generic;
using System.Linq;
using System.Windows.Input;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Buttons;

namespace Brarovo.Front.Model
{
    public class ButtonsModel<TObj> : IButtonsModel<TObj>
    {
        public ButtonsModel(IEnumerable<ButtonModel<TObj>> buttons)
        {
            Buttons = buttons.ToList();
        }

        public IReadOnlyList<IButtonModel<TObj>> Buttons { get; }

        public ICommand ClickCommand { get; set; }
    }
}
