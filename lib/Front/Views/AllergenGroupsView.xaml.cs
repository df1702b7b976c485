/*
 * Code-behind of the allergen groups view; the constructor only loads its XAML.
 */
namespace Brarovo.Front.Views
{
    public partial class AllergenGroupsView
    {
        public AllergenGroupsView()
        {
            InitializeComponent();
        }
    }
}
