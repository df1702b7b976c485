using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Controllers
{
    /// <summary>
    /// The popup only tells where the order is; moving it is done on the order's screens.
    /// </summary>
    public sealed class OrderMoveOperationsPopupController : IControllerBase
    {
        private readonly IOrderModel order;

        public OrderMoveOperationsPopupController(IPopup popup, IOrderModel order)
        {
            this.order = order;
            order.CloseCommand = new DelegateCommand(_ => popup.Close(true));
        }

        public void Dispose()
        {
            order.CloseCommand = null;
        }
    }
}
