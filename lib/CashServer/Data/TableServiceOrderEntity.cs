/*
 * A saved table-service order; its constructor passes the builder straight to OrderEntity, and the
 * class adds no members of its own.
 */
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.EntityBuilders.Orders;

namespace Brarovo.CashServer.Data
{
    public class TableServiceOrderEntity : OrderEntity, ITableServiceOrder
    {
        public TableServiceOrderEntity(OrderBuilder builder) : base(builder)
        {
        }
    }
}
