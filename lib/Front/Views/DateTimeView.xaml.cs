/*
 * Date and time view code-behind; the constructor only loads its XAML.
 */
namespace Brarovo.Front.Views
{
    public partial class DateTimeView
    {
        public DateTimeView()
        {
            InitializeComponent();
        }
    }
}
