/*
 * Wires the search popup's input model to a lookup of closed orders. OK parses the typed text as
 * an order number and closes the popup with that number only when a closed order with it exists
 * among the front entities; otherwise it shows a warning and leaves the popup open. Cancel closes
 * the popup with false, and Dispose clears both commands from the input model.
 */
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Localization.Resources;

namespace Brarovo.Front.Controllers
{
    /// <summary>
    /// Finds the closed order of the number typed among the terminal's orders and closes the popup
    /// with that number.
    /// </summary>
    public sealed class PastOrdersSearchController : IControllerBase
    {
        private readonly IInputModel input;
        private readonly IPopup popup;

        public PastOrdersSearchController(IPastOrdersSearchModel searchModel, IPopup popup)
        {
            input = searchModel.InputModel;
            this.popup = popup;
            input.OkCommand = new DelegateCommand(_ => Search());
            input.CancelCommand = new DelegateCommand(_ => popup.Close(false));
        }

        public void Dispose()
        {
            input.OkCommand = null;
            input.CancelCommand = null;
        }

        private void Search()
        {
            // Null, empty or non-numeric text fails TryParse, so the entities are not queried and
            // the warning shows.
            if (int.TryParse(input.Text, out var number)
                && ServiceFactory.Instance.FrontEntities.GetAll<IBaseOrder>(order => order.CloseTime.HasValue && order.Number == number).Count > 0)
            {
                popup.Close(number);
            }
            else
            {
                Controller.ViewManager.MessageBox.ShowWarning(PopupsLocalResources.PastOrderNotFound);
            }
        }
    }
}
