/*
 * Adapts a visibility predicate, passed in by the caller, to IProductTreeFilter.
 */
using System;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products.Menus;

namespace Brarovo.Front.Model
{
    /// <summary>
    /// Shows the products that the screen's rule lets through.
    /// </summary>
    public class ProductTreeFilter : IProductTreeFilter
    {
        private readonly Func<IProductModel, bool> isVisible;

        public ProductTreeFilter(Func<IProductModel, bool> isVisible)
        {
            this.isVisible = isVisible;
        }

        public bool IsVisible(IProductModel product)
        {
            // The predicate runs on every query with no caching, so one that reads changing state
            // answers by the current state.
            return isVisible(product);
        }
    }
}
