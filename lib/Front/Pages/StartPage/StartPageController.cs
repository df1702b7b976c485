/*
 * Builds the start page and shows it as soon as the controller is made. Its model holds the
 * company name, every user marked as an employee, the active session user's name, and commands
 * that call the main controller to log a user in or out. Dispose detaches the model from the view.
 */
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.Front.Common;
using Brarovo.Front.Controllers;
using Brarovo.Front.Controllers.Core;
using Brarovo.Front.Main;

namespace Brarovo.Front.Pages.StartPage
{
    /// <summary>
    /// Lists the employees to log in and the one who is; logging in or out shows the start page anew.
    /// </summary>
    public sealed class StartPageController : IControllerBase
    {
        private readonly StartPageView view;

        public StartPageController()
        {
            var services = ServiceFactory.Instance;
            // LoginCommand casts its parameter to IUser, so a non-null parameter of another type
            // throws when the command runs.
            view = new StartPageView
            {
                DataContext = new StartPageModel
                {
                    CompanyName = FrontCorporatedProperties.Instance.CompanyName,
                    Employees = services.ServerEntities.GetAll<IUser>(user => user.IsEmployee),
                    CurrentUserName = services.Users.ActiveSession?.User.Name,
                    LoginCommand = new DelegateCommand(user => MainControllerInstance.Instance.Login((IUser)user)),
                    LogoutCommand = new DelegateCommand(_ => MainControllerInstance.Instance.LogOut())
                }
            };
            Controller.ViewManager.ShowPageView(view);
        }

        public void Dispose()
        {
            // Clearing DataContext releases the model and its commands from the view's bindings.
            view.DataContext = null;
        }
    }
}
