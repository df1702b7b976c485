using System.Linq;
using System.Xml.Linq;
using Brarovo.CashServer.Agent.Print;
using Brarovo.CashServer.Data;
using Brarovo.CashServer.Services;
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
        private readonly XReportPageView view;

        public XReportPageController(XElement virtualXReportMarkup)
        {
            var tapeWidth = ServiceFactory.Instance.LocalDevices.ReportPrinter?.TapeWidth ?? AgentDevice.DefaultTapeWidth;
            view = new XReportPageView { DataContext = PrintManager.LayOut(tapeWidth, virtualXReportMarkup).Elements().Select(line => line.Value).ToList() };
            Controller.ViewManager.ShowPageView(view);
        }

        public void Dispose()
        {
            view.DataContext = null;
        }
    }
}
