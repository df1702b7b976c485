namespace Brarovo.CashServer.Services.Data
{
    /// <summary>
    /// A legal person a customer buys for, who gets the A4 sales documents.
    /// </summary>
    public interface ICounteragent : IEntity
    {
        string Name { get; }

        string TaxpayerId { get; }
    }
}
