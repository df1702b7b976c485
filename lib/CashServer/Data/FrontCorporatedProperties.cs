using Brarovo.CashServer.Services;
using Brarovo.Framework.Common.Currency;

namespace Brarovo.CashServer.Data
{
    /// <summary>
    /// The company that runs the restaurant, as its documents name it.
    /// </summary>
    public class FrontCorporatedProperties : ICurrencyProvider
    {
        public static FrontCorporatedProperties Instance
        {
            get { return ServiceFactory.Instance.Config.CorporatedProperties; }
        }

        public string CompanyName { get; set; }

        public string LegalName { get; set; }

        public string TaxpayerId { get; set; }

        public string CurrencyName { get; set; }
    }
}
