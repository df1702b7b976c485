using Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products;

namespace Brarovo.Front.Common.MVCFramework.ModelInterfaces.Products.Menus
{
    /// <summary>
    /// Which products the menu tree of a screen shows.
    /// </summary>
    public interface IProductTreeFilter
    {
        bool IsVisible(IProductModel product);
    }
}
