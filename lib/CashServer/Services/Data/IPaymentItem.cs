/*
 * One payment of a sum, made by a base payment type.
 */
namespace Brarovo.CashServer.Services.Data
{
    public interface IPaymentItem : IEntity
    {
        IPaymentType BaseType { get; }

        decimal Sum { get; }
    }
}
