/*
 * Chooser view code-behind; its constructor only loads the XAML markup.
 */
namespace Brarovo.Front.Views
{
    public partial class ChooserView
    {
        public ChooserView()
        {
            InitializeComponent();
        }
    }
}
