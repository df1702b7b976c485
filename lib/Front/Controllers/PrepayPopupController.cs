using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.CashServer.Services.Extensions;
using Brarovo.Framework.Common;
using Brarovo.Framework.Common.Currency;
using Brarovo.Framework.Common.DependencyInjection;
using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Controllers
{
    /// <summary>
    /// The prepay popups' controller. Taking a prepay, OK adds the payment to the order, saves the
    /// order under the lock, prints the prepay cheque and closes with Prepaid; otherwise OK closes
    /// with the chosen payment type and sum. Cancel closes with Cancel, or null.
    /// </summary>
    public sealed class PrepayPopupController : IControllerBase
    {
        private readonly IPrepayModel model;
        private readonly IBaseOrderBuilder order;
        private readonly IPopup popup;
        private readonly ILockedObjectsToken token;
        private readonly ICashRegister cashRegister;
        private readonly bool takesPrepay;

        /// <param name="cashRegister">Where the prepay cheque is printed; the default cash register
        /// when null.</param>
        public PrepayPopupController(IPrepayModel model, IBaseOrderBuilder order, IPopup popup, ILockedObjectsToken token,
            ICashRegister cashRegister, bool takesPrepay)
        {
            this.model = model;
            this.order = order;
            this.popup = popup;
            this.token = token;
            this.cashRegister = cashRegister;
            this.takesPrepay = takesPrepay;
            model.Answered += OnAnswered;
        }

        private void OnAnswered(bool ok)
        {
            if (!ok)
            {
                popup.Close(takesPrepay ? PrepayPopupCloseType.Cancel : null);
                return;
            }
            if (model.SelectedItem == null || model.Sum <= 0)
                return;

            var paymentType = model.SelectedItem.BaseType;
            if (!takesPrepay)
            {
                popup.Close(Pair.Create(paymentType, model.Sum));
                return;
            }

            order.AddPayment(paymentType, model.Sum);
            order.ToBaseOrder().Save(token);
            var services = ServiceFactory.Instance;
            var printManager = (IPrintManager)RuntimeProxyContainer.Services.GetService(typeof(IPrintManager));
            printManager.PrintPrepayCheque(services.Users.ActiveSession.User, cashRegister ?? services.LocalDevices.DefaultCashRegister, order,
                new[] { (model.Sum, paymentType, new CurrencyInfo(CurrencyHelper.GuiCurrencyName), (string)null) });
            popup.Close(PrepayPopupCloseType.Prepaid);
        }

        public void Dispose()
        {
            model.Answered -= OnAnswered;
        }
    }
}
