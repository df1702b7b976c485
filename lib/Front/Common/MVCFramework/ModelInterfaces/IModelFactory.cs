using System;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    public interface IModelFactory
    {
        IActiveSessionModel ActiveSession { get; }

        /// <summary>
        /// A new, empty model each time.
        /// </summary>
        IEmployeesAttendancesModel GetEmployeesAttendances();

        IAttendancesTimeIntervalModel GetArbitraryAttendancesTimeInterval(DateTime begin, DateTime end);

        IPrepayModel GetPayOnWaiter(IBaseOrderBuilder order);

        IPrepayModel GetPreliminaryPayment(IBaseOrderBuilder order, DeliveryAdditionalPaymentData deliveryAdditionalPaymentData);

        IPrepayModel GetPrepayment(IBaseOrderBuilder order);

        IAllOrdersModel AllOrders { get; }
    }
}
