/*
 * Rights of a user, combined as bit flags; None grants nothing.
 */
using System;

namespace Brarovo.CashServer.Services.Data
{
    [Flags]
    public enum UserRights
    {
        None = 0,
        SwitchRoles = 1,
        OpenSession = 2,
        Observe = 4
    }
}
