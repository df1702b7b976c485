/*
 * Holds one order for display, fixed at construction, plus a close command that the caller assigns
 * afterwards.
 */
using System.Windows.Input;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public class OrderModel : IOrderModel
    {
        public OrderModel(IBaseOrder order)
        {
            Order = order;
        }

        public IBaseOrder Order { get; }

        public ICommand CloseCommand { get; set; }
    }
}
