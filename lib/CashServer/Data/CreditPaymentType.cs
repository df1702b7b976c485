/*
 * A payment type that adds two flags: UseInDeliveryForCounteragents and IsGenerateSalesDocument.
 */
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    public class CreditPaymentType : PaymentType, ICreditPaymentType
    {
        public bool UseInDeliveryForCounteragents { get; set; }

        public bool IsGenerateSalesDocument { get; set; }
    }
}
