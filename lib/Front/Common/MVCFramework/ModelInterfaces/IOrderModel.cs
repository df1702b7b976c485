using System.Windows.Input;
using Brarovo.CashServer.Services.Data.Orders;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// The screens' model of an order.
    /// </summary>
    public interface IOrderModel
    {
        IBaseOrder Order { get; }

        /// <summary>
        /// Set by the controller of a popup showing the order.
        /// </summary>
        ICommand CloseCommand { get; set; }
    }
}
