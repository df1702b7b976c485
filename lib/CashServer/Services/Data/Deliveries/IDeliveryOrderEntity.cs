using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.CashServer.Services.Data.Deliveries
{
    /// <summary>
    /// A saved delivery order.
    /// </summary>
    public interface IDeliveryOrderEntity : IBaseOrderEntity, IDeliveryOrder
    {
    }
}
