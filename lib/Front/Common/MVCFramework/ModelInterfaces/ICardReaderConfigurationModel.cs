using System.ComponentModel;
using System.Windows.Input;
using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// The card reader settings being edited. The commands are the popup controller's.
    /// </summary>
    public interface ICardReaderConfigurationModel : INotifyPropertyChanged
    {
        ReaderDeviceType ReaderType { get; set; }

        string PortName { get; set; }

        ICommand SelectReaderTypeCommand { get; set; }

        ICommand OkCommand { get; set; }

        ICommand CancelCommand { get; set; }
    }
}
