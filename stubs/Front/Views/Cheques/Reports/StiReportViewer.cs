// Stand-in for the Stimulsoft report viewer (a window of the renderer, not rebuilt here). Instead of
// showing the report for the user to read and print, it renders the report with the renderer
// stand-in and keeps its text as a file in the Reports folder of the home path, logging where.
using System;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using Brarovo.CashServer.Agent.Print;
using Brarovo.CashServer.Services.Helpers;
using Brarovo.Framework.Common;

namespace Brarovo.Front.Views.Cheques.Reports
{
    public static class StiReportViewer
    {
        public static void Show(XElement report, string name)
        {
            var folder = Path.Combine(HomePathHelper.HomePath, "Reports");
            Directory.CreateDirectory(folder);
            var file = Path.Combine(folder, name + "-" + DateTime.Now.ToString("yyyyMMdd-HHmmss-fff") + ".txt");
            File.WriteAllLines(file, StiReportRenderer.Render(report).Elements().Select(line => line.Value));
            LogFactory.Instance.GetLogger(typeof(StiReportViewer)).Info("Report " + name + " is kept in " + file + ".");
        }
    }
}
