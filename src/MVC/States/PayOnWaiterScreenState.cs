using System;
using Brarovo.CashServer.Services.EntityBuilders.Orders;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Framework.Common;

namespace Brarovo.Front.Main.MVC.States
{
	/// <summary>
	/// Описывает состояние окна приема предоплаты.
	/// </summary>
	/// <remarks>При входе в состояние выбирается модель MVC - <see cref="Brarovo.Front.Common.MVCFramework.ModelInterfaces.IPayOnWaiterModel"/>,
	/// на основе выбранной модели определяется вид окна - <see cref="Brarovo.Front.Views.PrepayView"/>.</remarks>
    internal sealed class PayOnWaiterScreenState : PopupState<Pair<CashServer.Services.Data.IPaymentType, decimal>?>
	{
		readonly IBaseOrderBuilder order;
		/// <summary>
		/// Создает состояние окна
		/// </summary>
		/// <param name="order">Заказ</param>
		public PayOnWaiterScreenState( IBaseOrderBuilder order )
		{
			// A null order is rejected at construction rather than when the popup is entered.
			if ( order == null )
				throw new ArgumentNullException( "order" );
			this.order = order;
		}

		public override View Enter( IPopup popup )
		{
			// The model, and the controller below, are registered with the state so they are
			// disposed along with it.
			var model = AddDisposable( ViewState.ModelFactory.GetPayOnWaiter( order ) );
			var view = ViewState.GetView< Brarovo.Front.Views.PrepayView >( model );
			// Passes an empty lock token, unlike the prepayment states, which require a
			// caller-supplied one.
			AddDisposable( ViewState.ControllerFactory.GetPayOnWaiter( model, popup, CashServer.Services.Extensions.LockedObjectsTokenExtensions.Empty ) );
			return view;
		}

		protected override Pair<CashServer.Services.Data.IPaymentType, decimal>? ConvertResult( object result )
		{
			// Any result that is not a payment-type and amount pair becomes null, so callers must
			// treat null as no payment chosen.
			return result as Pair<CashServer.Services.Data.IPaymentType, decimal>?;
		}
	}
}
