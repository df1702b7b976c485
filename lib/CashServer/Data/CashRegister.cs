/*
 * A cash register device whose Driver creates a new FiscalRegisterDriver on its Port at each read.
 */
using Brarovo.CashServer.Agent.Print;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    public class CashRegister : AgentDevice, ICashRegister
    {
        public int Number { get; set; }

        public override IPrinterDriver Driver
        {
            get { return new FiscalRegisterDriver(Port); }
        }
    }
}
