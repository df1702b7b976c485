/*
 * Wraps a product for the screens' menu trees and product searches.
 */
using Brarovo.CashServer.Services.Data;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products
{
    public interface IProductModel
    {
        IProduct Product { get; }
    }
}
