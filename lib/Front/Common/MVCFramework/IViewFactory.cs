/*
 * Makes a view of the given type bound to its model.
 */
namespace Brarovo.Front.Common.MVCFramework
{
    public interface IViewFactory
    {
        T GetView<T>(object model) where T : View, new();
    }
}
