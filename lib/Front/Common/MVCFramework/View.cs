using System.Windows.Controls;

namespace Brarovo.Front.Common.MVCFramework
{
    /// <summary>
    /// The view of a screen or popup: a user control whose data context is its model.
    /// </summary>
    public class View : UserControl
    {
    }
}
