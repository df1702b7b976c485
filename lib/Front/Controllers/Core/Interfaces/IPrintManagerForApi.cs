using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// The printing that the program's API offers to plugins.
    /// </summary>
    public interface IPrintManagerForApi
    {
        void PrintBill(IBaseOrder order, IUser currentUser, bool reprintBill, bool allowTerminalOverride);

        string GetBillChequeText(IBaseOrder order, IUser currentUser, int tapeWidth);
    }
}
