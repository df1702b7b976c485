using System;

namespace Brarovo.Framework.Common.Currency
{
    public static class CurrencyHelper
    {
        private static Func<ICurrencyProvider> currencyProviderResolver;

        /// <summary>
        /// The currency comes from settings that exist only once the program has started, so it is
        /// asked for each time.
        /// </summary>
        public static void SetCurrencyProviderResolver(Func<ICurrencyProvider> resolver)
        {
            currencyProviderResolver = resolver;
        }

        public static string GuiCurrencyName
        {
            get { return currencyProviderResolver().CurrencyName; }
        }
    }
}
