using Brarovo.Framework.Common.CardProcessor;

namespace Brarovo.CashServer.Configs
{
    public class CardReaderConfig
    {
        public ReaderDeviceType ReaderType { get; set; }

        /// <summary>
        /// The port a serial port reader is connected to, for example COM1.
        /// </summary>
        public string PortName { get; set; }
    }
}
