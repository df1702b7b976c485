/*
 * Shows the card reader settings popup: builds a model from the configured reader settings,
 * attaches a controller disposed with the state, and returns the view bound to that model.
 */
using Brarovo.Front.Common.MVCFramework;
using Brarovo.Front.Controllers.Core.Interfaces;
using Brarovo.Front.Main.MVC;
using Brarovo.Front.Views;

namespace Brarovo.Front.Main.MVC.States
{
	/// <summary>
	/// Состояние окна настройки считывателя карт.
	/// </summary>
	public sealed class CardReaderConfigurationState : PopupState
	{
		public override View Enter( IPopup popup )
		{
			var model = ViewState.ModelFactory.GetCardReaderConfiguration( ViewState.Services.Config.CardReaderConfig );
			AddDisposable( ViewState.ControllerFactory.GetCardReaderConfiguration( model, popup ) );
		    return ViewState.GetView<CardReaderConfigurationView>( model );
		}
	}
}
