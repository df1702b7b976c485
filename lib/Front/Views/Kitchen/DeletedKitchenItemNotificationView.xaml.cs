/*
 * Deleted kitchen item notification code-behind; it only loads its XAML.
 */
namespace Brarovo.Front.Views.Kitchen
{
    public partial class DeletedKitchenItemNotificationView
    {
        public DeletedKitchenItemNotificationView()
        {
            InitializeComponent();
        }
    }
}
