/*
 * Code-behind of the start page; the constructor only loads its XAML.
 */
namespace Brarovo.Front.Pages.StartPage
{
    public partial class StartPageView
    {
        public StartPageView()
        {
            InitializeComponent();
        }
    }
}
