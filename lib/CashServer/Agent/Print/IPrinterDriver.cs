/*
 * Common contract for device drivers: printing lines, opening the cash drawer and checking
 * readiness all return an AgentPostResult.
 */
using System.Collections.Generic;

namespace Brarovo.CashServer.Agent.Print
{
    public interface IPrinterDriver
    {
        AgentPostResult Print(IReadOnlyCollection<string> lines);

        AgentPostResult OpenCashDrawer();

        AgentPostResult CheckReady();
    }
}
