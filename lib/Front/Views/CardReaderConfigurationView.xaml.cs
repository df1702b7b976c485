/*
 * Code-behind of the card reader settings view; the constructor only loads its XAML.
 */
namespace Brarovo.Front.Views
{
    public partial class CardReaderConfigurationView
    {
        public CardReaderConfigurationView()
        {
            InitializeComponent();
        }
    }
}
