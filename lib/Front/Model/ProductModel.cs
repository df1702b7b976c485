/*
 * Wraps one product for the product views; the product is set once at construction.
 */
using Brarovo.CashServer.Services.Data;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products;

namespace Brarovo.Front.Model
{
    public class ProductModel : IProductModel
    {
        public ProductModel(IProduct product)
        {
            Product = product;
        }

        public IProduct Product { get; }
    }
}
