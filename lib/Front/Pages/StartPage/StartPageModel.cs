using System.Collections.Generic;
using System.Windows.Input;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.Front.Pages.StartPage
{
    public sealed class StartPageModel
    {
        public string CompanyName { get; set; }

        public IReadOnlyList<IUser> Employees { get; set; }

        /// <summary>
        /// Null when nobody is logged in.
        /// </summary>
        public string CurrentUserName { get; set; }

        /// <summary>
        /// Its parameter is the employee who logs in.
        /// </summary>
        public ICommand LoginCommand { get; set; }

        public ICommand LogoutCommand { get; set; }
    }
}
