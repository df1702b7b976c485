/*
 * Code-behind of the change view; the constructor only loads its XAML.
 */
namespace Brarovo.Front.Views
{
    public partial class ChangeView
    {
        public ChangeView()
        {
            InitializeComponent();
        }
    }
}
