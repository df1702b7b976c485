/*
 * Code-behind of the shutdown page; the constructor only loads its XAML.
 */
namespace Brarovo.Front.Pages.ShutdownPage
{
    public partial class ShutdownPageView
    {
        public ShutdownPageView()
        {
            InitializeComponent();
        }
    }
}
