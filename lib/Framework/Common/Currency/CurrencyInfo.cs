/*
 * Holds a currency's name, fixed when the object is constructed.
 */
namespace Brarovo.Framework.Common.Currency
{
    public class CurrencyInfo
    {
        public CurrencyInfo(string name)
        {
            Name = name;
        }

        public string Name { get; }
    }
}
