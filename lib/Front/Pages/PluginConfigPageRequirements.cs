using System;

namespace Brarovo.Front.Pages
{
    /// <summary>
    /// Who may open a plugin's settings page: a user with any one of the flags' rights.
    /// </summary>
    [Flags]
    public enum PluginConfigPageRequirements
    {
        CanSwitchRolesOrOpenSession = 1,
        CanObserve = 2
    }
}
