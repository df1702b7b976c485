/*
 * Gives delivery views the order builder passed to the constructor, which cannot be replaced
 * afterwards.
 */
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Deliveries;

namespace Brarovo.Front.Model
{
    public class DeliveryModel : IDeliveryModel
    {
        public DeliveryModel(IBaseOrderBuilder builder)
        {
            Builder = builder;
        }

        public IBaseOrderBuilder Builder { get; }
    }
}
