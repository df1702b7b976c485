using System;
using System.ComponentModel;
using System.Windows.Input;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement
{
    /// <summary>
    /// A date and time being chosen. The commands are the popup controller's.
    /// </summary>
    public interface IDateTimeEditModel : INotifyPropertyChanged
    {
        DateTime Date { get; set; }

        /// <summary>
        /// Moves Date by the time span its parameter holds, such as "-01:00:00".
        /// </summary>
        ICommand ShiftCommand { get; set; }

        ICommand OkCommand { get; set; }

        ICommand CancelCommand { get; set; }
    }
}
