namespace Brarovo.CashServer.Services.Data.Kitchen
{
    /// <summary>
    /// An amount of a kitchen item whose "cooking completed" cheque waits to be printed.
    /// </summary>
    public class KitchenDelayedPrintingItem
    {
        public KitchenDelayedPrintingItem(IKitchenOrderItem item, decimal amount)
        {
            Item = item;
            Amount = amount;
        }

        public IKitchenOrderItem Item { get; }

        public decimal Amount { get; }
    }
}
