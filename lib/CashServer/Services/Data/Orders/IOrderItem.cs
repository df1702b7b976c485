/*
 * A line of an order: a product, its quantity and its cost.
 */
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services.Data.Orders
{
    public interface IOrderItem : IEntity
    {
        IProduct Product { get; }

        decimal Amount { get; }

        decimal Sum { get; }
    }
}
