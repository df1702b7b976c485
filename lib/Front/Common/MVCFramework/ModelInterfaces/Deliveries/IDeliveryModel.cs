using Brarovo.CashServer.Services.EntityBuilders.Orders;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces.Deliveries
{
    /// <summary>
    /// The screens' model of a delivery order being edited.
    /// </summary>
    public interface IDeliveryModel
    {
        IBaseOrderBuilder Builder { get; }
    }
}
