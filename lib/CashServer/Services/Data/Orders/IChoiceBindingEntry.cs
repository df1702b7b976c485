namespace Brarovo.CashServer.Services.Data.Orders
{
    /// <summary>
    /// A modifier chosen for a dish.
    /// </summary>
    public interface IChoiceBindingEntry : IOrderItem
    {
        int Rank { get; }

        ICookingOrderItem Parent { get; }
    }
}
