/*
 * Holds the order the user selected and finds an order by id among the front entities, returning
 * it only while its close time is unset, otherwise null.
 */
using System;
using System.Linq;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public class AllOrdersModel : IAllOrdersModel
    {
        public IBaseOrderEntity SelectedOrderInfo { get; set; }

        public IBaseOrderEntity TryGetOpenedOrderInfoById(Guid id)
        {
            return ServiceFactory.Instance.FrontEntities.GetAll<IBaseOrderEntity>(order => order.Id == id && !order.CloseTime.HasValue).FirstOrDefault();
        }
    }
}
