namespace Brarovo.CashServer.Services.Data
{
    public interface IProduct : IEntity
    {
        string Name { get; }

        /// <summary>
        /// The product's article number, the part of its in-store barcodes that names it.
        /// </summary>
        string Num { get; }

        decimal Price { get; }

        bool IsValidForBarcode { get; }

        /// <summary>
        /// Sold by weight from the balance, so its barcodes carry a weight.
        /// </summary>
        bool UseBalanceForSell { get; }

        /// <summary>
        /// Where the product is cooked; null for a modifier cooked together with its main dish.
        /// </summary>
        IRestaurantSection CookingPlace { get; }
    }
}
