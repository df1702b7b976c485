using System.Collections.Generic;

namespace Brarovo.CashServer.Services.Data.Kitchen
{
    public interface IKitchenOrderCookingItem : IKitchenOrderItem
    {
        bool Deleted { get; }

        IReadOnlyCollection<IKitchenOrderModifierItem> Modifiers { get; }

        /// <summary>
        /// The dish followed by those of its modifiers that are cooked separately from it.
        /// </summary>
        IEnumerable<IKitchenOrderItem> WithIncludedSeparateChildren();
    }
}
