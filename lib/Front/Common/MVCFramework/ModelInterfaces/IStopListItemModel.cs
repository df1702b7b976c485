using Brarovo.CashServer.Services.Data;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces
{
    public interface IStopListItemModel
    {
        IProduct Product { get; }

        /// <summary>
        /// How much of the product can still be sold; zero when none.
        /// </summary>
        decimal RemainingAmount { get; }
    }
}
