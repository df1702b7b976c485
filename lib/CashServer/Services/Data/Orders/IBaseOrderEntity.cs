using Brarovo.CashServer.Services.Data.LockInfo;

namespace Brarovo.CashServer.Services.Data.Orders
{
    /// <summary>
    /// A saved order, as the terminal keeps it between edits.
    /// </summary>
    public interface IBaseOrderEntity : IBaseOrder, ILockable
    {
    }
}
