/*
 * Checks a plugin config page's requirement flags against the active session's user.
 */
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.Front.Pages;

namespace Brarovo.Front.Controllers.Extensions
{
    public static class PluginConfigPageRequirementsExtensions
    {
        /// <summary>
        /// Whether the logged-in user may open the page; no one may before a login.
        /// </summary>
        public static bool IsMatch(this PluginConfigPageRequirements requirements)
        {
            return requirements.IsMatch(ServiceFactory.Instance.Users.ActiveSession?.User);
        }

        internal static bool IsMatch(this PluginConfigPageRequirements requirements, IUser user)
        {
            if (user == null)
            {
                return false;
            }

            // Meeting any one flag is enough. CanSwitchRolesOrOpenSession matches a user with
            // either SwitchRoles or OpenSession, and CanObserve needs Observe. A page with neither
            // flag matches no one.
            return (requirements.HasFlag(PluginConfigPageRequirements.CanSwitchRolesOrOpenSession) && (user.Rights & (UserRights.SwitchRoles | UserRights.OpenSession)) != 0)
                || (requirements.HasFlag(PluginConfigPageRequirements.CanObserve) && user.Rights.HasFlag(UserRights.Observe));
        }
    }
}
