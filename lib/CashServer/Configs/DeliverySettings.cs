/*
 * Sets the delivery invoice format, Cheque or A4. The extension returns true only for A4.
 */
namespace Brarovo.CashServer.Configs
{
    public class DeliverySettings
    {
        public DeliveryInvoiceFormat DeliveryInvoiceFormat { get; set; }
    }

    public enum DeliveryInvoiceFormat
    {
        Cheque,
        A4
    }

    public static class DeliveryInvoiceFormatExtensions
    {
        public static bool ShouldPrintA4DeliveryInvoice(this DeliveryInvoiceFormat format)
        {
            return format == DeliveryInvoiceFormat.A4;
        }
    }
}
