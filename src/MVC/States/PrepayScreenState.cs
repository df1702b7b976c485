/*
 * Opens the prepayment popup for an order. Before entering, it loads payment info for the order
 * under a progress bar. If another opened order with a failed prepayment exists outside that set,
 * it offers navigation to that order and cancels entry when navigation happens. On entry it builds
 * the prepayment model and selects its first item. It then creates the view and a controller given
 * the register and lock token, and registers both model and controller for disposal with the
 * state.
 */
using System;
using System.Linq;
using System.Reactive.Disposables;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Framework.Common;

namespace Brarovo.Front.Main.MVC.States
{
	/// <summary>
	/// Описывает состояние окна приема предоплаты.
	/// </summary>
	/// <remarks>При входе в состояние выбирается модель MVC - <see cref="IPrepayModel"/>,
	/// на основе выбранной модели определяется вид окна - <see cref="Brarovo.Front.Views.PrepayView"/>.</remarks>
    internal sealed class PrepayScreenState : PopupState< PrepayPopupCloseType >
	{
        readonly IBaseOrderBuilder order;
		/// <summary>
		/// Only order and token are null-checked, so this register is passed unchecked to the
		/// prepay controller.
		/// </summary>
		readonly ICashRegister cashRegister;
		readonly ILockedObjectsToken lockedObjectsToken;
		/// <summary>
		/// Создает состояние окна
		/// </summary>
		/// <param name="order">Заказ</param>
		/// <param name="cashRegister">Касса оплаты</param>
		/// <param name="token">Токен блокировки</param>
		public PrepayScreenState( IBaseOrderBuilder order, ICashRegister cashRegister, ILockedObjectsToken token )
		{
			if ( order == null )
				throw new ArgumentNullException( "order" );
			if ( token == null )
				throw new ArgumentNullException( "token" );

			this.order = order;
			this.cashRegister = cashRegister;
			this.lockedObjectsToken = token;
		}

		/// <summary>
		/// Returning false cancels entry into the popup; true lets Enter run.
		/// </summary>
		public override bool BeforeEnter()
		{
			// A base refusal stops entry before any orders are queried.
			if ( !base.BeforeEnter() )
				return false;

			// The query runs through the view manager's progress bar, using the default cash
			// register and the lock token.
			var orderInfos = ViewState.ViewManager.ExecuteWithProgressBar(
				() => ViewState.Services.Orders.GetOrdersList(
					this.order ,
					ViewState.Services.LocalDevices.DefaultCashRegister ,
					false ,
					lockedObjectsToken
				) ,
				Front.Localization.Resources.PaymentPageLocalResources.OrderInfoUpdating );

			// Each returned order info is disposed when this block ends, so they are only used
			// inside it.
			using ( new CompositeDisposable( orderInfos ) )
			{
				// Pairs each order entity, fetched by its builder id, with that order's split
				// info.
				var orders = new OrdersPaymentInfo( orderInfos.Select( x =>
				                                                       Pair.Create(
				                                                       	ViewState.Services.FrontEntities
				                                                                 .Get
				                                                                 < CashServer.Services.Data.Orders.IBaseOrderEntity
				                                                                 >( x.OrderBuilder.Id ), x.OrderSplitInfo ) ) );
				// Searches the involved registers and orders for the first opened order whose
				// prepayment failed.
				var problemPrepayOrder = ViewState.Services.Orders.GetFirstOpenedProblemPrepayOrder(
				                                                                                    orders.CashRegisters.Select(
				                                                                                    cr => cr.Id ), orders.Orders );
				// Only a problem order outside the current payment set triggers the navigation
				// offer.
				if ( problemPrepayOrder != null && !orders.Orders.Contains( problemPrepayOrder ) )
				{
					// The register on which that order's prepayment failed; it is handed to the
					// navigation offer.
					var cashRegister =
						ServiceFactory.Instance.ServerEntities.TryGet< Brarovo.CashServer.Data.CashRegister >(
						                                                                                   problemPrepayOrder.
						                                                                                   	CashRegisterIdPrepayFailed );

					//предложить навигацию
					if ( ViewState.ControllerFactory.GetOrderOperations().TryNavigateToProblemPrepayOrder(
						problemPrepayOrder, cashRegister, lockedObjectsToken ) )
						return false;
				}
			}
			// Reached when there is no outside problem order or navigation did not happen.
			return true;
		}

		public override View Enter( IPopup popup )
		{
			// The model is disposed with the state; FirstOrDefault leaves the selection null if
			// the model has no items.
			var model = AddDisposable( ViewState.ModelFactory.GetPrepayment( order ) );

			//выбранный элемент предоплаты по-умолчанию
			model.SelectedItem = model.Items.FirstOrDefault();

			var view = ViewState.GetView< Brarovo.Front.Views.PrepayView >( model );
			// The controller is registered for disposal alongside the model.
			AddDisposable( ViewState.ControllerFactory.GetPrepayPopup( model, cashRegister, popup, lockedObjectsToken ) );
			return view;
		}

		protected override PrepayPopupCloseType ConvertResult( object result )
		{
			// Any other result, including null, becomes default(PrepayPopupCloseType).
			return result is PrepayPopupCloseType ? (PrepayPopupCloseType) result : default( PrepayPopupCloseType );
		}
	}
}
