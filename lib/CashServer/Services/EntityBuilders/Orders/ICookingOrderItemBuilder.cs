/*
 * Marks a dish under edit; it adds nothing to ICookingOrderItem.
 */
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.CashServer.Services.EntityBuilders.Orders
{
    public interface ICookingOrderItemBuilder : ICookingOrderItem
    {
    }
}
