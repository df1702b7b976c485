namespace Brarovo.CashServer.Services.Data.Orders
{
    /// <summary>
    /// A saved order served at a table.
    /// </summary>
    public interface ITableServiceOrder : IBaseOrderEntity
    {
    }
}
