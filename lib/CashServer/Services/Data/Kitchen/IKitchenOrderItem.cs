namespace Brarovo.CashServer.Services.Data.Kitchen
{
    public interface IKitchenOrderItem : IEntity
    {
        IProduct Product { get; }

        decimal Amount { get; }

        /// <summary>
        /// The kitchen that cooks the item.
        /// </summary>
        IRestaurantSection Kitchen { get; }
    }
}
