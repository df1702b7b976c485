using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Deliveries;

namespace Brarovo.Front.Controllers.Core.Interfaces
{
    /// <summary>
    /// Makes the controllers of the program's popups and screens.
    /// </summary>
    public interface IControllerFactory
    {
        /// <summary>
        /// Closes the popup with the chosen payment type and sum, taking nothing.
        /// </summary>
        IControllerBase GetPayOnWaiter(IPrepayModel model, IPopup popup, ILockedObjectsToken token);

        IControllerBase GetPreliminaryPaymentPopup(IDeliveryModel delivery, IPrepayModel model, IPopup popup, ILockedObjectsToken token, ICashRegister cashRegister);

        IControllerBase GetPrepayPopup(IPrepayModel model, ICashRegister cashRegister, IPopup popup, ILockedObjectsToken token);

        OrderOperations GetOrderOperations();
    }
}
