/*
 * Creates the view with its parameterless constructor and sets its data context to the model.
 */
namespace Brarovo.Front.Common.MVCFramework
{
    public class ViewFactory : IViewFactory
    {
        public T GetView<T>(object model) where T : View, new()
        {
            return new T { DataContext = model };
        }
    }
}
