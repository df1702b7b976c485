/*
 * CurrencyHelper.GuiCurrencyName reads CurrencyName from the resolved provider on every call.
 */
namespace Brarovo.Framework.Common.Currency
{
    public interface ICurrencyProvider
    {
        string CurrencyName { get; }
    }
}
