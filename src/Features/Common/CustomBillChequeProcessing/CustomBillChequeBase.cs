using Brarovo.CashServer.Services.Print;

namespace Brarovo.Front.Main.Features.Common.CustomBillChequeProcessing
{
    /// <summary>
    /// A bill cheque of a kind the program does not make itself (a hotel's, for one), handed in by
    /// the plugin that makes it.
    /// </summary>
    public abstract class CustomBillChequeBase
    {
        public abstract PrintItem GetPrintItem();
    }
}
