using System;
using System.Collections.Generic;
using System.IO;
using System.Text;

namespace Brarovo.CashServer.Agent.Print
{
    /// <summary>
    /// Writes the laid-out text of a document to the printer's port, one line a line, and leaves
    /// an empty line after each document.
    /// </summary>
    public class PortWriterDriver : IPrinterDriver
    {
        // ESC p 0: the pulse that opens the cash drawer wired to the printer.
        private static readonly byte[] OpenDrawerCommand = { 0x1B, 0x70, 0x00, 0x19, 0xFA };

        private static readonly object PortGate = new object();

        private readonly string port;

        public PortWriterDriver(string port)
        {
            this.port = port;
        }

        public AgentPostResult Print(IReadOnlyCollection<string> lines)
        {
            var text = new StringBuilder();
            foreach (var line in lines)
                text.Append(line).Append('\n');
            text.Append('\n');
            return Write(Encoding.UTF8.GetBytes(text.ToString()));
        }

        public AgentPostResult OpenCashDrawer()
        {
            return Write(OpenDrawerCommand);
        }

        public AgentPostResult CheckReady()
        {
            if (string.IsNullOrEmpty(port))
                return AgentPostResult.Failed("The printer has no port.");
            var folder = Path.GetDirectoryName(Path.GetFullPath(port));
            return Directory.Exists(folder) ? AgentPostResult.Ok() : AgentPostResult.Failed("Port " + port + " is not reachable.");
        }

        private AgentPostResult Write(byte[] bytes)
        {
            var ready = CheckReady();
            if (!ready.Success)
                return ready;
            try
            {
                // Documents posted at the same time must not interleave on one port.
                lock (PortGate)
                {
                    using (var stream = new FileStream(port, FileMode.Append, FileAccess.Write, FileShare.Read))
                        stream.Write(bytes, 0, bytes.Length);
                }
                return AgentPostResult.Ok();
            }
            catch (Exception e) when (e is IOException || e is UnauthorizedAccessException)
            {
                return AgentPostResult.Failed("Port " + port + ": " + e.Message);
            }
        }
    }
}
