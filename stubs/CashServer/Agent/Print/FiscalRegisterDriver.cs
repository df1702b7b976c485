// Stand-in for the fiscal cash register's driver (a device, not rebuilt here): it keeps no fiscal
// memory and sends nothing to a tax service; it prints the receipt on the register's port the way
// a port-writer printer does.
namespace Brarovo.CashServer.Agent.Print
{
    public class FiscalRegisterDriver : PortWriterDriver
    {
        public FiscalRegisterDriver(string port) : base(port)
        {
        }
    }
}
