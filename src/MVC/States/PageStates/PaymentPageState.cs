/*
 * Prepares and runs the order payment page. BeforeEnterOverride takes a license connection, checks
 * that cafe and personal sessions are open, and may redirect to another problem order; it then
 * locks every order and adds automatic payments, returning false to cancel entry at any failed
 * step. Enter builds the page data from the collected lock holders, CreateController wraps that
 * data, and AfterEnter binds the view and may offer to resume a failed payment. Resources are
 * registered through AddDisposable so they are released with the state, and the first order drives
 * the cash register, selection and extension notifications.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Subjects;
using System.Windows;
using JetBrains.Annotations;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.Deliveries;
using Brarovo.CashServer.Services.Data.Orders;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.CashServer.Services.Data.OrderPayments;
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.CashServer.Services.Extensions;
using Brarovo.Front.Api;
using Brarovo.Front.Common;
using Brarovo.Front.Pages;
using Brarovo.Framework.Common;
using Brarovo.Front.Pages.PaymentPage;
using Brarovo.Front.Localization.Resources;

namespace Brarovo.Front.Main.MVC.States.PageStates
{
	/// <summary>
	/// Состояние страницы оплаты заказов
	/// </summary>
	internal sealed class PaymentPageState : PageScreenState
	{
		[NotNull]
		private readonly OrdersPaymentInfo ordersPaymentInfo;
		private readonly decimal initialSum;
		[CanBeNull]
		private readonly IPaymentType initialPaymentType;
		[CanBeNull]
		private readonly DeliveryAdditionalPaymentData deliveryAdditionalPaymentData;

		/// <summary>
		/// Holds one lock holder per order id. It is filled in BeforeEnterOverride and passed to
		/// the page data in Enter; a duplicate order id would make Add throw.
		/// </summary>
		private readonly IDictionary<Guid, ILockHolder> lockHolders =
			new Dictionary<Guid, ILockHolder>();

		/// <summary>
		/// Set in Enter and read by CreateController, so Enter must run before the controller is
		/// created.
		/// </summary>
		private IPaymentPageData model;

		public PaymentPageState([NotNull] OrdersPaymentInfo ordersPaymentInfo, decimal initialSum, [CanBeNull] IPaymentType initialPaymentType, [NotNull] ILockedObjectsToken token, [CanBeNull] DeliveryAdditionalPaymentData deliveryAdditionalPaymentData) : base(token)
		{
			// Only the payment info and token are required; the sum, payment type and delivery
			// data are forwarded unchanged to the page data.
			if (ordersPaymentInfo == null)
				throw new ArgumentNullException("ordersPaymentInfo");
			if (token == null)
				throw new ArgumentNullException("token");

			this.ordersPaymentInfo = ordersPaymentInfo;
			this.initialSum = initialSum;
			this.initialPaymentType = initialPaymentType;
			this.deliveryAdditionalPaymentData = deliveryAdditionalPaymentData;
		}

		protected override bool BeforeEnterOverride()
		{
			// A null connection means the license check failed, so entry is refused before
			// anything else is acquired.
			IDisposable connection = ViewManager.TryGetLicenseConnection(true, GetLicenseModuleIds(ordersPaymentInfo.Orders).ToArray());
			if (connection == null)
			{
				return false;
			}

			// This is cleared only after every check passes. The finally block therefore disposes
			// the connection on each early return or exception, and otherwise the state owns it.
			var disposeConnection = true;
			try
			{
				var user = Services.Users.ActiveSession.User;
				if (!Services.CafeSessions.IsAllCafeSessionsOpen || !Services.PersonalSessions.Has(user))
				{
					return false;
				}

				// The cash register comes from the first order's split info, so an empty order
				// list would throw here.
				var orderSplitInfo = ordersPaymentInfo.GetOrderSplitInfoFor(ordersPaymentInfo.Orders[0].Id);
				var cafeSessionLease = Services.CafeSessions.TryUseCafeSession(orderSplitInfo.CashRegister);
				if (cafeSessionLease == null)
				{
					MessageBox.ShowError(AdditionalOperationsLocalResources.CafeSessionIsClosed);
					return false;
				}
				AddDisposable(cafeSessionLease);

				// If another problem-payment order is open on these cash registers, the state
				// tries to navigate to it and cancels its own entry when that succeeds. If
				// navigation fails, entry continues with the current orders.
				var openedProblemPaymentOrder = Services.Orders.GetFirstOpenedProblemPaymentOrder(ordersPaymentInfo.CashRegisters.Select(cr => cr.Id), ordersPaymentInfo.Orders);
				if (openedProblemPaymentOrder != null && !ordersPaymentInfo.Orders.Contains(openedProblemPaymentOrder))
				{
					if (ControllerFactory.GetOrderOperations().TryNavigateToProblemPaymentOrder(openedProblemPaymentOrder, LockedObjectsToken, deliveryAdditionalPaymentData))
					{
						// переходим между заказами проблемной оплаты
						return false;
					}
				}
				var problemPrepayOrder = Services.Orders.GetFirstOpenedProblemPrepayOrder(ordersPaymentInfo.CashRegisters.Select(cr => cr.Id), ordersPaymentInfo.Orders);
				if (problemPrepayOrder != null && !ordersPaymentInfo.Orders.Contains(problemPrepayOrder))
				{
					var cr = ServiceFactory.Instance.ServerEntities.TryGet<CashRegister>(problemPrepayOrder.CashRegisterIdPrepayFailed);
					if (ControllerFactory.GetOrderOperations().TryNavigateToProblemPrepayOrder(problemPrepayOrder, cr, LockedObjectsToken))
					{
						return false;
					}
				}

				// A delivery order is locked together with all its split delivery orders, and any
				// other order only by itself. VerifyLock checks that the order is among the locked
				// objects, and each holder's objects are merged into the state's token.
				foreach (var order in ordersPaymentInfo.Orders)
				{
					var deliveryOrder = order as IDeliveryOrderEntity;
					var lockableEntities = ((deliveryOrder == null)
						? order.AsSequence<ILockable>()
						: Services.Deliveries.GetSplitDeliveryOrders(deliveryOrder).ToList());

					var lockHolder = lockableEntities.GetLock(LockedObjectsToken);
					lockHolder.LockedObjects.VerifyLock(order);

					lockHolders.Add(order.Id, lockHolder);
					AddLockedObjectsToken(lockHolder.LockedObjects);
				}

				bool automaticPaymentFailed = false;
				// add automatic payments before payment screen
				foreach (var baseOrder in ordersPaymentInfo.Orders.ToList())
				{
					var builder = baseOrder.CreateBuilder();
					var automaticPaymentsResult = builder.AddAutomaticPayments();
					// A null result leaves the order untouched. True or false both mean the
					// builder changed the order, so it is saved and replaced. For results null,
					// true and false across three orders, the flag ends true: entry is refused
					// after the loop, although the changed orders were already saved.
					automaticPaymentFailed |= !(automaticPaymentsResult ?? true);
					if (automaticPaymentsResult.HasValue)
					{
						var newOrder = builder.ToBaseOrder();
						newOrder.Save(LockedObjectsToken);
						ordersPaymentInfo.ReplaceOrder(baseOrder, newOrder);
					}
				}
				if (automaticPaymentFailed)
				{
					MessageBox.ShowWarning(PaymentPageLocalResources.UnableToAddAutomaticPayment);
					return false;
				}

				// Extensions may modify orders, so they run after automatic payments and before
				// the state takes ownership of the connection.
				CallNavigatingToPaymentScreenExtensions();
				disposeConnection = false;
				AddDisposable(connection);

				// This extra connection is kept only when one is returned.
				var idkConnection = Services.BraratroCard51.CheckLicenseConnectionOrGetNew();
				if (idkConnection != null)
					AddDisposable(idkConnection);

				return true;
			}
			finally
			{
				if (disposeConnection)
					connection.Dispose();
			}
		}

		/// <summary>
		/// Возвращает список id модулей лицензии.
		/// </summary>
		[NotNull]
		private static IEnumerable<int> GetLicenseModuleIds([NotNull] ICollection<IBaseOrderEntity> orders)
		{
			// One id is yielded for each order kind present, with 100 always last. For example, a
			// table-service order plus a delivery order give 101, 400, 100.
			if (orders.OfType<ITableServiceOrder>().Any())
			{
				yield return 101;
			}
			if (orders.OfType<IDeliveryOrder>().Any())
			{
				yield return 400;
			}
			yield return 100;
		}

		/// <summary>
		/// Вызывает события IFrontOfficeExtensionsService.NavigatingToPaymentScreen для всех подписчиков и обновляет переданные заказы
		/// </summary>
		private void CallNavigatingToPaymentScreenExtensions()
		{
			var extensionsService = ApiServiceProviderFactory.ExtensionsService;
			// Without listeners there is no progress bar and no re-read of the orders.
			if (!extensionsService.HasNavigatingToPaymentScreenListeners)
				return;

			// Messages that listeners push become the progress bar text; the subject is disposed
			// after ExecuteWithProgressBar returns.
			using (var messages = new Subject<string>())
			{
				var currentOrder = ordersPaymentInfo.Orders[0];
				BaseState.ViewManager.ExecuteWithProgressBar(() => extensionsService.NotifyOnNavigatingToPaymentScreen(currentOrder, messages.OnNext), CommonUILocalResources.PleaseWait, messages);
			}

			// Orders are re-read by id, and any order whose current instance differs by reference
			// from the cached one is replaced, picking up listener changes. Ids not found drop out
			// of the join and keep their cached order.
			var changedOrders = Services.FrontEntities
				.TryGetByIds<IBaseOrderEntity>(ordersPaymentInfo.Orders.Select(order => order.Id).ToList())
				.Join(ordersPaymentInfo.Orders,
					latestOrder => latestOrder.Id,
					cachedOrder => cachedOrder.Id,
					(latestOrder, cachedOrder) => new { Latest = latestOrder, Cached = cachedOrder })
				.Where(order => !ReferenceEquals(order.Latest, order.Cached));

			foreach (var order in changedOrders)
			{
				ordersPaymentInfo.ReplaceOrder(order.Cached, order.Latest);
			}
		}

		public override void Enter()
		{
			// Marks the first order as selected in the shared orders list.
			BaseState.ModelFactory.AllOrders.SelectedOrderInfo = BaseState.ModelFactory.AllOrders.TryGetOpenedOrderInfoById(ordersPaymentInfo.Orders[0].Id);

			model = BaseState.Services.DataFactory.GetPaymentPageData(ordersPaymentInfo, initialSum, initialPaymentType, lockHolders, LockedObjectsToken, deliveryAdditionalPaymentData);
			// The logout timer stays suspended for as long as the state lives, because the
			// returned handle is disposed with it.
			AddDisposable(MainControllerInstance.Instance.SuspendLogoutTimer());
		}

		protected override Common.IControllerBase CreateController()
		{
			return new PaymentPageController(model);
		}

		public override void AfterEnter()
		{
			base.AfterEnter();

			View = ((PaymentPageController)controller).GetView();

			var order = ordersPaymentInfo.Orders[0];
			var cashRegister = ordersPaymentInfo.GetOrderSplitInfoFor(order.Id).CashRegister;

			var view = (PaymentPageView)View;
			var viewController = (PaymentPageController)controller;
			var viewModel = viewController.Model;

			// Clearing DataContext first makes bindings refresh even when the same view model
			// instance is set again.
			view.DataContext = null;
			view.DataContext = viewModel;
			view.Initialize(viewModel.GetFilter);

			viewController.FullUpdateView();
			// When the state's disposables are released, the view is uninitialized and its data
			// context dropped.
			AddDisposable(Disposable.Create(() =>
			{
				if (view == null)
				{
					// Уже уничтожили
					return;
				}

				view.Uninitialize();
				View.DataContext = null;
			}));

			// This is only logged: a prepay failure recorded on another cash register does not
			// stop the page.
			if (order.CashRegisterIdPrepayFailed != Guid.Empty && order.CashRegisterIdPrepayFailed != cashRegister.Id)
			{
				Log.WarnFormat("Problem order number {0}, id {1} prepay failed on other CR id {2}.", order.Number, order.Id, cashRegister.Id);
			}

			// The steps below run only for orders whose payment must resume after a cash register
			// failure. Resuming is offered when no failing register is recorded or it matches this
			// one, and only if the model allows paying.
			if (!order.NeedToContinuePaymentAfterFailOnCashRegister())
				return;

			if (order.CashRegisterIdPaymentFailed != Guid.Empty && order.CashRegisterIdPaymentFailed != cashRegister.Id)
			{
				Log.WarnFormat("Problem order number {0}, id {1} payment failed on other CR id {2}.", order.Number, order.Id, cashRegister.Id);
				return;
			}

			if (!viewModel.CanPay())
			{
				Log.WarnFormat("Problem order number {0}, id {1} autopayment not abled.", order.Number, order.Id);
				return;
			}

			// The user must confirm before the pay action is triggered programmatically; a refusal
			// is only logged.
			if (MessageBox.ShowOkCancel(
				string.Format(PaymentPageLocalResources.PaymentFailedDuringShutdownFormat, order.Number),
				CommonUILocalResources.Warning))
			{
				Log.WarnFormat("Autopayment problem order number {0}, id {1} started.", order.Number, order.Id);
				viewController.ButtonPayClick();
			}
			else
			{
				Log.WarnFormat("Autopayment problem order number {0}, id {1} denied.", order.Number, order.Id);
			}
		}

		protected override void ExitOverride()
		{
			var viewController = (PaymentPageController)controller;
			// The controller leaves its state before the base exit runs.
			viewController.LeaveState();
			base.ExitOverride();
		}

		public override void NotifyScreenChanged()
		{
			// Extensions are notified with the first order only.
			var order = ordersPaymentInfo.Orders[0];
			ApiServiceProviderFactory.ExtensionsService.NotifyOnOrderPayScreenChanged(order);
		}
	}
}
