namespace Brarovo.CashServer.Services.Data.Orders
{
    /// <summary>
    /// A line of a VAT invoice; VatSum is the tax included in Sum.
    /// </summary>
    public abstract class AbstractVatInvoiceItem
    {
        public abstract string Name { get; }

        public abstract decimal Amount { get; }

        public abstract decimal Sum { get; }

        public decimal VatPercent { get; set; }

        public decimal VatSum
        {
            get { return decimal.Round(Sum * VatPercent / (100 + VatPercent), 2); }
        }
    }
}
