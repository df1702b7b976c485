namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    /// <summary>
    /// The change to give, as formatted sums.
    /// </summary>
    public interface IChangeModel
    {
        string CurrentCurrencySum { get; }

        /// <summary>
        /// The same change in the other currencies the restaurant takes.
        /// </summary>
        string AdditionalCurrenciesSum { get; }
    }
}
