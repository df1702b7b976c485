using System.Xml.Linq;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.Front.Views.Cheques
{
    public class ReportCashChequeService : IReportCashChequeService
    {
        /// <summary>
        /// The X report is the session's cash drawers report, as it stands now.
        /// </summary>
        public XElement GetXReportMarkup(ICafeSession cafeSession)
        {
            var report = ServiceFactory.Instance.Reports.GetCashDrawersReportMarkup(cafeSession);
            report.Calculate();
            return report.GetMarkup();
        }
    }
}
