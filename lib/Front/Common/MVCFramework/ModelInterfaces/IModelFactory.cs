/*
 * Hands the screens their models: shared ones through the ActiveSession and AllOrders properties,
 * and others built by the get methods from the data they are to show.
 */
using System;
using Brarovo.CashServer.Configs;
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

        IAllergenGroupsModel GetAllergenGroups(string productName, string[] groupNames);

        /// <summary>
        /// A copy of the settings to edit.
        /// </summary>
        ICardReaderConfigurationModel GetCardReaderConfiguration(CardReaderConfig config);

        IChangeModel GetChange(string currentCurrencySum, string additionalCurrenciesSum);

        IChooserModel<T> GetChooser<T>();

        /// <summary>
        /// The pay-on-waiter, preliminary and prepayment models are all prepay models over the
        /// order's builder; only the preliminary one also takes the delivery's payment data.
        /// </summary>
        IPrepayModel GetPayOnWaiter(IBaseOrderBuilder order);

        IPrepayModel GetPreliminaryPayment(IBaseOrderBuilder order, DeliveryAdditionalPaymentData deliveryAdditionalPaymentData);

        IPrepayModel GetPrepayment(IBaseOrderBuilder order);

        IAllOrdersModel AllOrders { get; }
    }
}
