using Brarovo.Front.Common;
using Brarovo.Front.Main.MVC.States.PageStates;
using Brarovo.Front.Pages.ShutdownPage;

namespace Brarovo.Front.Main.MVC.Screens.States
{
	/// <summary>
	/// Shown while the program stops: no screen is entered from it, and only the popups that may
	/// show at shutdown open.
	/// </summary>
	public sealed class ShutdownScreenState : PageScreenState
	{
		protected override bool BeforeEnterOverride()
		{
			return true;
		}

		protected override IControllerBase CreateController()
		{
			return new ShutdownPageController();
		}
	}
}
