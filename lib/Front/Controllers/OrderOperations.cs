using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.CashServer.Services.Data.OrderPayments;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Extensions;
using Brarovo.Framework.Common;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Localization.Resources;
using Brarovo.Front.Main.MVC.States.PageStates;

namespace Brarovo.Front.Controllers
{
    /// <summary>
    /// What is done with an order from other screens.
    /// </summary>
    public sealed class OrderOperations
    {
        /// <summary>
        /// Offers to go to the payment page of the order whose prepay failed, to pay it on the cash
        /// register (the default one when null); true when it was gone to.
        /// </summary>
        public bool TryNavigateToProblemPrepayOrder(IBaseOrderEntity order, ICashRegister cashRegister, ILockedObjectsToken token)
        {
            return TryNavigateToPaymentPage(order, cashRegister, token, null, PaymentPageLocalResources.ProblemPrepayOrderFormat);
        }

        /// <summary>
        /// Offers to go to the payment page of the order whose payment failed, to pay it again on
        /// that cash register; true when it was gone to.
        /// </summary>
        public bool TryNavigateToProblemPaymentOrder(IBaseOrderEntity order, ILockedObjectsToken token, DeliveryAdditionalPaymentData deliveryAdditionalPaymentData)
        {
            var cashRegister = ServiceFactory.Instance.ServerEntities.TryGet<CashRegister>(order.CashRegisterIdPaymentFailed);
            return TryNavigateToPaymentPage(order, cashRegister, token, deliveryAdditionalPaymentData, PaymentPageLocalResources.ProblemPaymentOrderFormat);
        }

        private static bool TryNavigateToPaymentPage(IBaseOrderEntity order, ICashRegister cashRegister, ILockedObjectsToken token,
            DeliveryAdditionalPaymentData deliveryAdditionalPaymentData, string questionFormat)
        {
            var viewManager = Controller.ViewManager;
            if (!viewManager.MessageBox.ShowOkCancel(string.Format(questionFormat, order.Number), CommonUILocalResources.Warning))
                return false;

            var splitInfo = new OrderSplitInfo(cashRegister ?? ServiceFactory.Instance.LocalDevices.DefaultCashRegister);
            var ordersPaymentInfo = new OrdersPaymentInfo(Pair.Create(order, splitInfo).AsSequence());
            return viewManager.NavigateTo(new PaymentPageState(ordersPaymentInfo, order.GetUnpaidSum(), null, token, deliveryAdditionalPaymentData));
        }
    }
}
