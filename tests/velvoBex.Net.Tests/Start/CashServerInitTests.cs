/*
 * Checks that cash server initialization reads the terminal's config file and entity files from a
 * data home redirected to a fresh temporary directory. The test points XDG_DATA_HOME at that
 * directory and calls HomePathHelper.InitOverridedHomePath, after which ConfigFile and
 * EntitiesPath give the places the files are written. It then runs Init and checks the idle
 * timeout and the resolved report printer.
 */
using System;
using System.IO;
using System.Linq;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services.Helpers;
using velvoBex.Net.Tests.Printing;
using Xunit;

namespace velvoBex.Net.Tests.Start
{
    [Collection(TerminalCollection.Name)]
    public class CashServerInitTests
    {
        private readonly Terminal terminal;

        public CashServerInitTests(Terminal terminal)
        {
            this.terminal = terminal;
        }

        [Fact]
        public void InitLoadsTheTerminalsSettingsAndEntitiesFromTheHomePath()
        {
            var dataHome = Path.Combine(Path.GetTempPath(), "velvoBex-home-" + Guid.NewGuid());
            Environment.SetEnvironmentVariable("XDG_DATA_HOME", dataHome);
            HomePathHelper.InitOverridedHomePath(appHasWriteRestrictions: true);
            // The same id goes into the config's ReportPrinterId and the device's Id, so the name
            // "Office" comes back only if Init links the two.
            var reportPrinterId = Guid.NewGuid();
            File.WriteAllText(HomePathHelper.ConfigFile,
                "<SerializableConfig><LogoutIdleSeconds>90</LogoutIdleSeconds><ReportPrinterId>" + reportPrinterId + "</ReportPrinterId></SerializableConfig>");
            Directory.CreateDirectory(HomePathHelper.EntitiesPath);
            File.WriteAllText(Path.Combine(HomePathHelper.EntitiesPath, "PrintingAgentDevice.xml"),
                "<ArrayOfPrintingAgentDevice><PrintingAgentDevice><Id>" + reportPrinterId + "</Id><Name>Office</Name><Port>LPT1</Port></PrintingAgentDevice></ArrayOfPrintingAgentDevice>");
            // Kept so the finally block can put back the fixture's config object for the other
            // tests sharing the terminal.
            var settings = terminal.Services.Config;
            try
            {
                terminal.Services.CashServer.Init();

                Assert.Equal(90, terminal.Services.Config.LogoutIdleSeconds);
                Assert.Equal("Office", terminal.Services.LocalDevices.ReportPrinter.Name);
            }
            finally
            {
                terminal.Services.Config = settings;
                // The recursive delete removes the config and entity files written below the
                // temporary home.
                Directory.Delete(dataHome, true);
            }
        }
    }
}
