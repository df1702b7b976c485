using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Deliveries;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.CashServer.Services.Data.OrderPayments;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.CashServer.Services.Extensions;

namespace Brarovo.CashServer.Services
{
    public class OrdersService
    {
        private readonly IServiceFactory services;

        public OrdersService(IServiceFactory services)
        {
            this.services = services;
        }

        /// <summary>
        /// The section fast food orders are made in; null when the settings name none.
        /// </summary>
        public IRestaurantSection TryGetFastFoodSection()
        {
            return services.ServerEntities.TryGet<RestaurantSection>(services.Config.FastFoodSectionId);
        }

        /// <summary>
        /// The saved order (with its split parts too, when it is a split delivery and they are
        /// asked for) to be paid on the cash register, locked for the token until the infos are
        /// disposed; throws when another screen holds a lock.
        /// </summary>
        public IReadOnlyList<OrderInfo> GetOrdersList(IBaseOrderBuilder order, ICashRegister cashRegister, bool withSplitDeliveryOrders,
            ILockedObjectsToken token)
        {
            var entity = services.FrontEntities.Get<IBaseOrderEntity>(order.Id);
            var entities = withSplitDeliveryOrders && entity is IDeliveryOrderEntity delivery
                ? services.Deliveries.GetSplitDeliveryOrders(delivery).ToList<IBaseOrderEntity>()
                : new List<IBaseOrderEntity> { entity };
            var lockHolder = entities.GetLock(token);
            var splitInfo = new OrderSplitInfo(cashRegister);
            return entities.Select(part => new OrderInfo(part.Id == order.Id ? order : part.CreateBuilder(), splitInfo, lockHolder)).ToList();
        }

        /// <summary>
        /// An open order whose prepay failed on one of the cash registers; one of the given orders
        /// comes first.
        /// </summary>
        public IBaseOrderEntity GetFirstOpenedProblemPrepayOrder(IEnumerable<Guid> cashRegisterIds, IEnumerable<IBaseOrderEntity> orders)
        {
            return GetFirstOpenedProblemOrder(cashRegisterIds, orders, order => order.CashRegisterIdPrepayFailed);
        }

        /// <summary>
        /// An open order whose payment failed on one of the cash registers; one of the given
        /// orders comes first.
        /// </summary>
        public IBaseOrderEntity GetFirstOpenedProblemPaymentOrder(IEnumerable<Guid> cashRegisterIds, IEnumerable<IBaseOrderEntity> orders)
        {
            return GetFirstOpenedProblemOrder(cashRegisterIds, orders, order => order.CashRegisterIdPaymentFailed);
        }

        private IBaseOrderEntity GetFirstOpenedProblemOrder(IEnumerable<Guid> cashRegisterIds, IEnumerable<IBaseOrderEntity> orders,
            Func<IBaseOrderEntity, Guid> failedOn)
        {
            var ids = cashRegisterIds.ToList();
            Func<IBaseOrderEntity, bool> isProblem = order => !order.CloseTime.HasValue && ids.Contains(failedOn(order));
            return orders.FirstOrDefault(isProblem) ?? services.FrontEntities.GetAll(isProblem).FirstOrDefault();
        }
    }
}
