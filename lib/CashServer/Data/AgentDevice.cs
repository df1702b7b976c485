using System;
using System.Xml.Serialization;
using Brarovo.CashServer.Agent.Print;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Data
{
    /// <summary>
    /// A device served by this terminal's print agent. Port names where its driver writes: on
    /// Windows a COM or LPT port or a printer share, elsewhere a file.
    /// </summary>
    public abstract class AgentDevice : IAgentDevice
    {
        public const int DefaultTapeWidth = 42;

        public Guid Id { get; set; } = Guid.NewGuid();

        public string Name { get; set; }

        public string Port { get; set; }

        /// <summary>
        /// Characters a line of the device's tape holds.
        /// </summary>
        public int TapeWidth { get; set; } = DefaultTapeWidth;

        [XmlIgnore]
        public abstract IPrinterDriver Driver { get; }
    }
}
