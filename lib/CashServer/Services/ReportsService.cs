using Brarovo.CashServer.Reports;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services
{
    public class ReportsService
    {
        /// <summary>
        /// The cash drawers report of the session, on its cash register; to be calculated before
        /// its markup is taken.
        /// </summary>
        public CashDrawersReport GetCashDrawersReportMarkup(ICafeSession cafeSession)
        {
            return new CashDrawersReport(cafeSession);
        }
    }
}
