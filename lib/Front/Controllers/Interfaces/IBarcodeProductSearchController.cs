using System;
using System.Collections.Generic;
using Brarovo.Front.Common;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products;

namespace Brarovo.Front.Controllers.Interfaces
{
    /// <summary>
    /// Turns scanned barcodes into products of a screen's menu, or into a tobacco mark.
    /// </summary>
    public interface IBarcodeProductSearchController : IControllerBase
    {
        /// <summary>
        /// The products a scan is looked up among; giving null finds none.
        /// </summary>
        Func<IEnumerable<IProductModel>> GetFilteredProducts { get; set; }

        BarcodeProductSearchScope SearchScope { get; set; }

        /// <summary>
        /// What the program's barcode input calls with each scanned code: the products the code
        /// names, or - in tobacco-mark scope - none, the code becoming the mark text of the open
        /// tobacco mark dialog.
        /// </summary>
        IReadOnlyList<IProductModel> ProcessBarcode(string barcode);
    }

    public enum BarcodeProductSearchScope
    {
        Order,
        SearchForTobaccoMarkEdit
    }
}
