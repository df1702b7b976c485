/*
 * Pairs a kitchen order and a cooking item for a notification; both are set at construction and
 * exposed read-only.
 */
using Brarovo.CashServer.Services.Data.Kitchen;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Kitchen;

namespace Brarovo.Front.Model
{
    public class KitchenItemNotificationModel : IKitchenItemNotificationModel
    {
        public KitchenItemNotificationModel(IKitchenOrder kitchenOrder, IKitchenOrderCookingItem item)
        {
            KitchenOrder = kitchenOrder;
            Item = item;
        }

        public IKitchenOrder KitchenOrder { get; }

        public IKitchenOrderCookingItem Item { get; }
    }
}
