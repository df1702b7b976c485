using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.CashServer.Services.EntityBuilders.Orders
{
    /// <summary>
    /// An order while it is being edited.
    /// </summary>
    public interface IBaseOrderBuilder : IBaseOrder
    {
    }
}
