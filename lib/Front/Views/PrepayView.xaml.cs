using System.Windows;
using Brarovo.Front.Common.MVCFramework.ModelInterfaces;

namespace Brarovo.Front.Views
{
    /// <summary>
    /// The prepay popups' view: the payment types to choose from, the sum, OK and Cancel.
    /// </summary>
    public partial class PrepayView
    {
        public PrepayView()
        {
            InitializeComponent();
        }

        private void OnOkClick(object sender, RoutedEventArgs e)
        {
            ((IPrepayModel)DataContext).Answer(true);
        }

        private void OnCancelClick(object sender, RoutedEventArgs e)
        {
            ((IPrepayModel)DataContext).Answer(false);
        }
    }
}
