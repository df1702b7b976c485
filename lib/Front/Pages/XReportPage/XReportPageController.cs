using System.Linq;
using System.Xml.Linq;
using Brarovo.CashServer.Services;
using Brarovo.Framework.Common.Print.Tags;
using Brarovo.Framework.Common.Print.VirtualTape;
using Brarovo.Framework.Common.Print.VirtualTape.Fonts;
using Brarovo.Front.Common;
using Brarovo.Front.Controllers.Core;

namespace Brarovo.Front.Pages.XReportPage
{
    /// <summary>
    /// Shows an X report that is not printed: its markup laid out on a tape as wide as the report
    /// printer's, so that it reads as the printed one would.
    /// </summary>
    public sealed class XReportPageController : IControllerBase
    {
        private const int DefaultTapeWidth = 42;

        private readonly XReportPageView view;

        public XReportPageController(XElement virtualXReportMarkup)
        {
            var font = new Font { Width = ServiceFactory.Instance.LocalDevices.ReportPrinter?.TapeWidth ?? DefaultTapeWidth };
            var tape = new Tape(new FontPack(font, font, font), CharWidthProviderFactory.Monospace, hyphenation: true);
            tape.Print(virtualXReportMarkup, TagSets.Full);
            view = new XReportPageView { DataContext = tape.Format().Elements().Select(line => line.Value).ToList() };
            Controller.ViewManager.ShowPageView(view);
        }

        public void Dispose()
        {
            view.DataContext = null;
        }
    }
}
