/*
 * Past orders search code-behind; the constructor only loads its XAML.
 */
namespace Brarovo.Front.Views
{
    public partial class PastOrdersSearchView
    {
        public PastOrdersSearchView()
        {
            InitializeComponent();
        }
    }
}
