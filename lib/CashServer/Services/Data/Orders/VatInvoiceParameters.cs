using System;

namespace Brarovo.CashServer.Services.Data.Orders
{
    /// <summary>
    /// The header of a VAT invoice: its number and date, and the buyer it is made out to.
    /// </summary>
    public class VatInvoiceParameters
    {
        public string Number { get; set; }

        public DateTime Date { get; set; }

        public string BuyerName { get; set; }

        public string BuyerTaxpayerId { get; set; }

        public string BuyerAddress { get; set; }
    }
}
