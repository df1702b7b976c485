/*
 * Supplies the front's model objects. The active-session and all-orders models are passed to the
 * constructor, and every reader of those properties gets those same instances. Each Get method
 * builds a new model from its arguments on every call. The three prepay getters all build
 * PrepayModel. Only GetPreliminaryPayment passes delivery payment data, so the other two start the
 * sum from the order's unpaid sum.
 */
using System;
using Brarovo.CashServer.Configs;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.TimeManagement;

namespace Brarovo.Front.Model
{
    public class ModelFactory : IModelFactory
    {
        public ModelFactory(IActiveSessionModel activeSession, IAllOrdersModel allOrders)
        {
            ActiveSession = activeSession;
            AllOrders = allOrders;
        }

        public IActiveSessionModel ActiveSession { get; }

        public IEmployeesAttendancesModel GetEmployeesAttendances()
        {
            return new EmployeesAttendancesModel();
        }

        public IAttendancesTimeIntervalModel GetArbitraryAttendancesTimeInterval(DateTime begin, DateTime end)
        {
            return new AttendancesTimeIntervalModel(begin, end);
        }

        public IAllergenGroupsModel GetAllergenGroups(string productName, string[] groupNames)
        {
            return new AllergenGroupsModel(productName, groupNames);
        }

        public ICardReaderConfigurationModel GetCardReaderConfiguration(CardReaderConfig config)
        {
            return new CardReaderConfigurationModel(config);
        }

        public IChangeModel GetChange(string currentCurrencySum, string additionalCurrenciesSum)
        {
            return new ChangeModel(currentCurrencySum, additionalCurrenciesSum);
        }

        public IChooserModel<T> GetChooser<T>()
        {
            return new ChooserModel<T>();
        }

        /// <summary>
        /// Builds the same model as GetPrepayment: with null delivery data, the starting Sum is the
        /// order's unpaid sum, floored at zero.
        /// </summary>
        public IPrepayModel GetPayOnWaiter(IBaseOrderBuilder order)
        {
            return new PrepayModel(order, null);
        }

        /// <summary>
        /// Non-null delivery data supplies the starting Sum in place of the order's unpaid sum.
        /// </summary>
        public IPrepayModel GetPreliminaryPayment(IBaseOrderBuilder order, DeliveryAdditionalPaymentData deliveryAdditionalPaymentData)
        {
            return new PrepayModel(order, deliveryAdditionalPaymentData);
        }

        public IPrepayModel GetPrepayment(IBaseOrderBuilder order)
        {
            return new PrepayModel(order, null);
        }

        public IAllOrdersModel AllOrders { get; }
    }
}
