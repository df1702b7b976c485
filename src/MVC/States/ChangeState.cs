using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Main.MVC;

namespace Brarovo.Front.Main.MVC.States
{
	/// <summary>
	/// Описывает состояние окна показа сдачи.
	/// </summary>
	/// <remarks>При входе в состояние выбирается модель MVC - <see cref="IChangeModel"/>,
	/// на основе выбранной модели определяется вид окна - <see cref="Brarovo.Front.Views.ChangeView"/>.</remarks>
	internal sealed class ChangeState : PopupState
	{
		readonly string currentCurrencySum;
		readonly string additionalCurrenciesSum;

		/// <summary>
		/// Both sums arrive already formatted as strings and are passed to the change model
		/// unchanged; this state does no currency arithmetic.
		/// </summary>
		public ChangeState( string currentCurrencySum, string additionalCurrenciesSum )
		{
			this.currentCurrencySum = currentCurrencySum;
			this.additionalCurrenciesSum = additionalCurrenciesSum;
		}

		public override View Enter( IPopup popup )
		{
			// No controller is created here, so the change popup has only its view and model.
			return ViewState.GetView<Brarovo.Front.Views.ChangeView>( ViewState.ModelFactory.GetChange( currentCurrencySum, additionalCurrenciesSum ) );
		}
	}
}
