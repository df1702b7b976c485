using Brarovo.CashServer.Agent.Print;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    public class PrintingAgentDevice : AgentDevice, IPrintingDevice
    {
        /// <summary>
        /// A label printer, the only kind that prints stickers made from report templates.
        /// </summary>
        public bool IsLabelPrinter { get; set; }

        public override IPrinterDriver Driver
        {
            get { return new PortWriterDriver(Port); }
        }
    }
}
