/*
 * A credit payment type with flags for counteragent deliveries and for sales documents.
 */
namespace Brarovo.CashServer.Services.Data
{
    public interface ICreditPaymentType : IPaymentType
    {
        bool UseInDeliveryForCounteragents { get; }

        bool IsGenerateSalesDocument { get; }
    }
}
