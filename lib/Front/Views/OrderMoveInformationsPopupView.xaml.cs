/*
 * Order move popup code-behind; the constructor only loads its XAML markup.
 */
namespace Brarovo.Front.Views
{
    public partial class OrderMoveInformationsPopupView
    {
        public OrderMoveInformationsPopupView()
        {
            InitializeComponent();
        }
    }
}
