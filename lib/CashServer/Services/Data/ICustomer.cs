/*
 * A customer entity with a name, a phone and a linked counteragent.
 */
namespace Brarovo.CashServer.Services.Data
{
    public interface ICustomer : IEntity
    {
        string Name { get; }

        string Phone { get; }

        ICounteragent LinkedCounteragent { get; }
    }
}
