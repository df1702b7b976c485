using System.Threading.Tasks;
using Brarovo.CashServer.Agent.Print;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Front.Views.Cheques;

namespace Brarovo.CashServer.Services
{
    public class CashRegisterService
    {
        private readonly IServiceFactory services;

        public CashRegisterService(IServiceFactory services)
        {
            this.services = services;
        }

        /// <summary>
        /// Where the settings ask for it, the guest bill is printed on the default cash register too.
        /// </summary>
        public Task PrintBillOnCashRegisterAsync(IBaseOrder order, IUser user, bool reprintBill)
        {
            // The register keeps one bill per order, so a reprint is not sent to it again.
            if (!services.Config.PrintBillsOnCashRegister || reprintBill)
                return Task.CompletedTask;
            var bill = ChequeTemplates.GetBillChequePrintItemFactory(order, user)();
            return PrintManager.PrintReceiptChequeForDefaultCashRegister(bill.DocumentRoot);
        }
    }
}
