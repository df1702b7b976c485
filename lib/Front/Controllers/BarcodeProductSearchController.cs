/*
 * Turns a scanned barcode into the products it names, or hands it to the open tobacco mark editor.
 * The constructor sets a delegate that reads every product from the server entities, wraps each
 * one and keeps those the screen's filter shows; ProcessBarcode compares the barcode's in-store
 * number with each product's number. Dispose clears the delegate.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Brarovo.CashServer.Services;
using Brarovo.CashServer.Services.Data;
using Brarovo.Framework.Common.Barcodes;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products.Menus;
using Brarovo.Front.Controllers.Interfaces;
using Brarovo.Front.Model;

namespace Brarovo.Front.Controllers
{
    public sealed class BarcodeProductSearchController : IBarcodeProductSearchController
    {
        public BarcodeProductSearchController(IProductTreeFilter productTreeFilter, BarcodeProductSearchScope searchScope)
        {
            SearchScope = searchScope;
            // The products are read again on each call, so products added after construction are
            // found too.
            GetFilteredProducts = () => ServiceFactory.Instance.ServerEntities.GetAll<IProduct>()
                .Select(product => new ProductModel(product))
                .Where(productTreeFilter.IsVisible);
        }

        public Func<IEnumerable<IProductModel>> GetFilteredProducts { get; set; }

        public BarcodeProductSearchScope SearchScope { get; set; }

        public IReadOnlyList<IProductModel> ProcessBarcode(string barcode)
        {
            if (SearchScope == BarcodeProductSearchScope.SearchForTobaccoMarkEdit)
            {
                TobaccoMarkEditController.Open?.EnterMark(barcode);
                return Array.Empty<IProductModel>();
            }

            var productNum = BarcodeExtensions.GetInStoreProductNum(barcode);
            var products = GetFilteredProducts?.Invoke();
            // When no in-store number comes back, or Dispose has cleared the delegate, the scan
            // finds nothing.
            if (productNum == null || products == null)
            {
                return Array.Empty<IProductModel>();
            }

            // Only products valid for barcodes count. A product number is padded with leading
            // zeros to the barcode number's length, so product 42 matches 00042; a longer product
            // number stays as it is and cannot match.
            return products.Where(model => model.Product.IsValidForBarcode && model.Product.Num.PadLeft(productNum.Length, '0') == productNum).ToList();
        }

        /// <summary>
        /// The delegate holds the screen's filter (or its order's); dropping it lets them go and
        /// leaves later scans finding nothing.
        /// </summary>
        public void Dispose()
        {
            GetFilteredProducts = null;
        }
    }
}
