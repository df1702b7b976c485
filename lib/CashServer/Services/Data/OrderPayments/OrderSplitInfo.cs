namespace Brarovo.CashServer.Services.Data.OrderPayments
{
    /// <summary>
    /// Where an order is paid: the whole of it on the cash register.
    /// </summary>
    public sealed class OrderSplitInfo
    {
        public OrderSplitInfo(ICashRegister cashRegister)
        {
            CashRegister = cashRegister;
        }

        public ICashRegister CashRegister { get; }
    }
}
