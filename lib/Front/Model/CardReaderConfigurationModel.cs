/*
 * Holds the reader type and port name from a card reader config for an edit dialog whose select,
 * OK and Cancel commands are supplied from outside. Only ReaderType raises PropertyChanged;
 * PortName and the commands change without notice.
 */
using System.ComponentModel;
using System.Windows.Input;
using Brarovo.CashServer.Configs;
using Brarovo.Framework.Common.CardProcessor;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Localization.Resources;

namespace Brarovo.Front.Model
{
    /// <summary>
    /// A copy of the settings, so that the config changes only when the edit is confirmed.
    /// </summary>
    public class CardReaderConfigurationModel : ICardReaderConfigurationModel
    {
        private ReaderDeviceType readerType;

        public CardReaderConfigurationModel(CardReaderConfig config)
        {
            readerType = config.ReaderType;
            PortName = config.PortName;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        public ReaderDeviceType ReaderType
        {
            get { return readerType; }
            set
            {
                readerType = value;
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ReaderType)));
                // ReaderTypeText is derived from the reader type, so its change is announced too,
                // letting bound views show the new localized name.
                PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(nameof(ReaderTypeText)));
            }
        }

        public string ReaderTypeText
        {
            // Read through the enum's resource lookup, so this is null when the resource has no
            // entry for the type.
            get { return readerType.ConvertToString(); }
        }

        public string PortName { get; set; }

        public ICommand SelectReaderTypeCommand { get; set; }

        public ICommand OkCommand { get; set; }

        public ICommand CancelCommand { get; set; }
    }
}
