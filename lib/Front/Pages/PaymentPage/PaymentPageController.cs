using System.Linq;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data.OrderPayments;
using Brarovo.CashServer.Services.Extensions;
using Brarovo.Framework.Common.DependencyInjection;
using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Localization.Resources;

namespace Brarovo.Front.Pages.PaymentPage
{
    public sealed class PaymentPageController : IControllerBase
    {
        private readonly PaymentPageView view = new PaymentPageView();

        public PaymentPageController(IPaymentPageData model)
        {
            Model = model;
            view.PayClick += ButtonPayClick;
        }

        public IPaymentPageData Model { get; }

        public View GetView()
        {
            return view;
        }

        /// <summary>
        /// Shows the page with the orders' sums as they are now.
        /// </summary>
        public void FullUpdateView()
        {
            Model.Update();
            Controller.ViewManager.ShowPageView(view);
        }

        /// <summary>
        /// Pays what is left of each order by the chosen payment type, closes the order on its cash
        /// register, saves it and prints its cash memo there; then goes back.
        /// </summary>
        public void ButtonPayClick()
        {
            if (!Model.CanPay())
                return;

            var services = ServiceFactory.Instance;
            var printManager = (IPrintManager)RuntimeProxyContainer.Services.GetService(typeof(IPrintManager));
            var ordersPaymentInfo = Model.OrdersPaymentInfo;
            foreach (var order in ordersPaymentInfo.Orders.ToList())
            {
                var cashRegister = ordersPaymentInfo.GetOrderSplitInfoFor(order.Id).CashRegister;
                using (var cafeSession = services.CafeSessions.TryUseCafeSession(cashRegister))
                {
                    if (cafeSession == null)
                    {
                        Controller.ViewManager.MessageBox.ShowError(AdditionalOperationsLocalResources.CafeSessionIsClosed);
                        return;
                    }

                    var builder = order.CreateBuilder();
                    var unpaidSum = builder.GetUnpaidSum();
                    if (unpaidSum > 0)
                        builder.AddPayment(Model.SelectedPaymentType, unpaidSum);
                    builder.Close(cashRegister);
                    var closedOrder = builder.ToBaseOrder();
                    closedOrder.Save(Model.LockedObjectsToken);
                    ordersPaymentInfo.ReplaceOrder(order, closedOrder);
                    printManager.PrintCashMemo(closedOrder, cafeSession.Session, 1);
                }
            }
            Controller.ViewManager.GoBack();
        }

        /// <summary>
        /// The page is left: the locks it took on the orders are released.
        /// </summary>
        public void LeaveState()
        {
            Model.ReleaseLocks();
        }

        public void Dispose()
        {
            view.PayClick -= ButtonPayClick;
        }
    }
}
