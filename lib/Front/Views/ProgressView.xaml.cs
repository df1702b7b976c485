/*
 * Progress view code-behind; the constructor only loads its XAML markup.
 */
namespace Brarovo.Front.Views
{
    public partial class ProgressView
    {
        public ProgressView()
        {
            InitializeComponent();
        }
    }
}
