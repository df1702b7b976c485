namespace Brarovo.CashServer.Services.Data
{
    /// <summary>
    /// What an extended delivery's payment carries: the type the guest pays by and the sum.
    /// </summary>
    public class DeliveryAdditionalPaymentData
    {
        public IPaymentType PaymentType { get; set; }

        public decimal Sum { get; set; }
    }
}
