/*
 * One button of a row, tied to its object, whose caption and on state notify their changes.
 */
using System.ComponentModel;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces.Buttons
{
    public interface IButtonModel<TObj> : INotifyPropertyChanged
    {
        TObj Object { get; }

        string Caption { get; set; }

        bool IsOn { get; set; }
    }
}
