using System;
using System.Collections.Generic;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services.Data.Orders
{
    /// <summary>
    /// A dish of an order, with the modifiers chosen for it.
    /// </summary>
    public interface ICookingOrderItem : IOrderItem
    {
        IRestaurantSection CookingPlace { get; }

        int Course { get; }

        IReadOnlyCollection<IChoiceBindingEntry> Modifiers { get; }

        /// <summary>
        /// When the dish was sent to the kitchen; null while it has not been.
        /// </summary>
        DateTime? PrintTime { get; }

        bool Deleted { get; }
    }
}
