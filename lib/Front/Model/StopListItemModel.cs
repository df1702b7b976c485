/*
 * Pairs a product with its remaining amount, both fixed at construction; no change notifications
 * are raised.
 */
using Brarovo.CashServer.Services.Data;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Model
{
    public class StopListItemModel : IStopListItemModel
    {
        public StopListItemModel(IProduct product, decimal remainingAmount)
        {
            Product = product;
            RemainingAmount = remainingAmount;
        }

        public IProduct Product { get; }

        public decimal RemainingAmount { get; }
    }
}
