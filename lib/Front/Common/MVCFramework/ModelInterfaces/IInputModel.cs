using System.Windows.Input;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// Text the user types. The commands are the controller's that the input is for.
    /// </summary>
    public interface IInputModel
    {
        string Text { get; set; }

        ICommand OkCommand { get; set; }

        ICommand CancelCommand { get; set; }
    }
}
