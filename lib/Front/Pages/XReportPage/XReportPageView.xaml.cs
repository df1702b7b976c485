/*
 * Code-behind of the X report page; the constructor only loads its XAML.
 */
namespace Brarovo.Front.Pages.XReportPage
{
    public partial class XReportPageView
    {
        public XReportPageView()
        {
            InitializeComponent();
        }
    }
}
