using System;
using System.Linq;
using Brarovo.CashServer.Services.Data;
using Brarovo.CashServer.Services.Data.LockInfo;
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Deliveries;
using Brarovo.Front.Controllers.Core.Interfaces;

namespace Brarovo.Front.Main.MVC.States
{
	/// <summary>
	/// Описывает состояние окна предварительного приема оплаты для доставочного заказа.
	/// </summary>
	/// <remarks>При входе в состояние выбирается модель MVC - <see cref="IPreliminaryPaymentModel"/>,
	/// на основе выбранной модели определяется вид окна - <see cref="Brarovo.Front.Views.PrepayView"/>.</remarks>
	internal sealed class PreliminaryPaymentScreenState : PopupState< PrepayPopupCloseType >
	{
		readonly IDeliveryModel delivery;
		readonly IPaymentItem selectedItem;
		readonly DeliveryAdditionalPaymentData deliveryAdditionalPaymentData;
		readonly ILockedObjectsToken lockedObjectsToken;
		readonly ICashRegister cashRegister;

		/// <summary>
		/// Создает состояние окна
		/// </summary>
		/// <param name="delivery">Заказ</param>
		/// <param name="selectedItem">Выбранный тип оплаты</param>
		/// <param name="token">Токен блокировки</param>
		/// <param name="deliveryAdditionalPaymentData">Информация о расширенной доставке.</param>
		/// <param name="cashRegister">Касса оплаты.</param>
		public PreliminaryPaymentScreenState( IDeliveryModel delivery, IPaymentItem selectedItem, ILockedObjectsToken token, DeliveryAdditionalPaymentData deliveryAdditionalPaymentData, ICashRegister cashRegister )
		{
			// Delivery and token must be non-null; the selected item, additional payment data and
			// cash register may be null.
			if ( delivery == null )
				throw new ArgumentNullException( "delivery" );
			if ( token == null )
				throw new ArgumentNullException( "token" );

			this.delivery = delivery;
			this.selectedItem = selectedItem;
			this.deliveryAdditionalPaymentData = deliveryAdditionalPaymentData;
			this.cashRegister = cashRegister;
			lockedObjectsToken = token;
		}

		public override View Enter( IPopup popup )
		{
			var model = AddDisposable( ViewState.ModelFactory.GetPreliminaryPayment( delivery.Builder, deliveryAdditionalPaymentData ) );

			// The model is updated before choosing the default item so that Items is filled at
			// that point.
			model.Update( true );

			//выбранный элемент предоплаты по-умолчанию
			model.SelectedItem = selectedItem == null
				? model.Items.FirstOrDefault()
				: model.Items.FirstOrDefault( i => i.Id == selectedItem.Id );
			
			var view = ViewState.GetView<Brarovo.Front.Views.PrepayView>( model );
			// The controller gets the delivery itself as well as the model built from its builder.
			AddDisposable( ViewState.ControllerFactory.GetPreliminaryPaymentPopup( delivery, model, popup, lockedObjectsToken, cashRegister ) );
			return view;
		}

		protected override PrepayPopupCloseType ConvertResult( object result )
		{
			// A result of any other type maps to the enum's default value.
			return result is PrepayPopupCloseType ? (PrepayPopupCloseType) result : default( PrepayPopupCloseType );
		}
	}
}
