/*
 * Message box view code-behind; the constructor only loads its XAML.
 */
namespace Brarovo.Front.Views
{
    public partial class MessageBoxView
    {
        public MessageBoxView()
        {
            InitializeComponent();
        }
    }
}
