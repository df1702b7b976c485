namespace Brarovo.CashServer.Services.Data.Kitchen
{
    public interface IKitchenOrderModifierItem : IKitchenOrderItem
    {
        /// <summary>
        /// Cooked on its own, in its own kitchen, rather than together with its dish.
        /// </summary>
        bool IsSeparate { get; }
    }
}
