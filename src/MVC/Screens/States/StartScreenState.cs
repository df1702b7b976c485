using Brarovo.Front.Common;
using Brarovo.Front.Main.MVC.States.PageStates;
using Brarovo.Front.Pages.StartPage;

namespace Brarovo.Front.Main.MVC.Screens.States
{
	/// <summary>
	/// The program's first screen: the employees log in on it.
	/// </summary>
	public sealed class StartScreenState : PageScreenState
	{
		protected override bool BeforeEnterOverride()
		{
			return true;
		}

		protected override IControllerBase CreateController()
		{
			return new StartPageController();
		}
	}
}
