namespace Brarovo.Framework.Common.CardProcessor
{
    /// <summary>
    /// How a card reader is connected.
    /// </summary>
    public enum ReaderDeviceType
    {
        Keyboard,
        SerialPort,
        Usb
    }
}
