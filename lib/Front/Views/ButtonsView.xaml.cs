/*
 * Code-behind of the buttons view; the constructor only loads its XAML.
 */
namespace Brarovo.Front.Views
{
    public partial class ButtonsView
    {
        public ButtonsView()
        {
            InitializeComponent();
        }
    }
}
