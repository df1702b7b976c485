/*
 * Checks IsMatch on the page-requirement flags: a user matches when the rights meet any
 * requirement flag set, and a null user matches none.
 */
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Data;
using Brarovo.Front.Controllers.Extensions;
using Brarovo.Front.Pages;
using Xunit;

namespace velvoBex.Net.Tests.Screens
{
    public class PluginConfigPageRequirementsTests
    {
        /// <summary>
        /// Both flags combined; the cases show Observe alone satisfies it and no rights do not.
        /// </summary>
        private const PluginConfigPageRequirements Both = PluginConfigPageRequirements.CanSwitchRolesOrOpenSession | PluginConfigPageRequirements.CanObserve;

        /// <summary>
        /// CanSwitchRolesOrOpenSession is met by either of its two rights; CanObserve needs
        /// Observe, and SwitchRoles with OpenSession together do not meet it.
        /// </summary>
        [Theory]
        [InlineData(PluginConfigPageRequirements.CanSwitchRolesOrOpenSession, UserRights.SwitchRoles, true)]
        [InlineData(PluginConfigPageRequirements.CanSwitchRolesOrOpenSession, UserRights.OpenSession, true)]
        [InlineData(PluginConfigPageRequirements.CanSwitchRolesOrOpenSession, UserRights.Observe, false)]
        [InlineData(PluginConfigPageRequirements.CanObserve, UserRights.Observe, true)]
        [InlineData(PluginConfigPageRequirements.CanObserve, UserRights.SwitchRoles | UserRights.OpenSession, false)]
        [InlineData(Both, UserRights.Observe, true)]
        [InlineData(Both, UserRights.None, false)]
        public void UserMatchesWhenAnyRequirementIsMetByTheRights(PluginConfigPageRequirements requirements, UserRights rights, bool expected)
        {
            Assert.Equal(expected, requirements.IsMatch(new User { Rights = rights }));
        }

        [Fact]
        public void NoUserMatchesNothing()
        {
            Assert.False(Both.IsMatch(null));
        }
    }
}
