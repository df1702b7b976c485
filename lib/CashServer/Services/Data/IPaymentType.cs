/*
 * A named payment type entity that payments refer to.
 */
namespace Brarovo.CashServer.Services.Data
{
    public interface IPaymentType : IEntity
    {
        string Name { get; }
    }
}
