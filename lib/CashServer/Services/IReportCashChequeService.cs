using System.Xml.Linq;
using Brarovo.CashServer.Services.Data;

namespace Brarovo.CashServer.Services
{
    /// <summary>
    /// Makes the markup of the reports a cash register prints of its session.
    /// </summary>
    public interface IReportCashChequeService
    {
        /// <summary>
        /// The session's X report: what the cash register holds so far, without closing the session.
        /// </summary>
        XElement GetXReportMarkup(ICafeSession cafeSession);
    }
}
