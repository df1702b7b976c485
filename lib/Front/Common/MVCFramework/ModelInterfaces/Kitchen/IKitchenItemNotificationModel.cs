using Brarovo.CashServer.Services.Data.Kitchen;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces.Kitchen
{
    /// <summary>
    /// A dish deleted from a kitchen order, to tell the kitchen of.
    /// </summary>
    public interface IKitchenItemNotificationModel
    {
        IKitchenOrder KitchenOrder { get; }

        IKitchenOrderCookingItem Item { get; }
    }
}
