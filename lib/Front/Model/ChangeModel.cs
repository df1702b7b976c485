/*
 * Immutable pair of change sums that are already formatted as text, one in the current currency
 * and one for the additional currencies, stored as given.
 */
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public class ChangeModel : IChangeModel
    {
        public ChangeModel(string currentCurrencySum, string additionalCurrenciesSum)
        {
            CurrentCurrencySum = currentCurrencySum;
            AdditionalCurrenciesSum = additionalCurrenciesSum;
        }

        public string CurrentCurrencySum { get; }

        public string AdditionalCurrenciesSum { get; }
    }
}
