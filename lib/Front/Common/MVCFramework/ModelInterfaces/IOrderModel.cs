using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// The screens' model of an order.
    /// </summary>
    public interface IOrderModel
    {
        IBaseOrder Order { get; }
    }
}
