using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Deliveries;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Controllers
{
    public class ControllerFactory : IControllerFactory
    {
        public IControllerBase GetPayOnWaiter(IPrepayModel model, IPopup popup, ILockedObjectsToken token)
        {
            return new PrepayPopupController(model, model.Order, popup, token, null, false);
        }

        public IControllerBase GetPreliminaryPaymentPopup(IDeliveryModel delivery, IPrepayModel model, IPopup popup, ILockedObjectsToken token, ICashRegister cashRegister)
        {
            return new PrepayPopupController(model, delivery.Builder, popup, token, cashRegister, true);
        }

        public IControllerBase GetPrepayPopup(IPrepayModel model, ICashRegister cashRegister, IPopup popup, ILockedObjectsToken token)
        {
            return new PrepayPopupController(model, model.Order, popup, token, cashRegister, true);
        }

        public OrderOperations GetOrderOperations()
        {
            return new OrderOperations();
        }
    }
}
