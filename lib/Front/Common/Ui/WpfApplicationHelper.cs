/*
 * Keeps the UI automation choice given at construction; it cannot change afterwards.
 */
namespace Brarovo.Front.Common.Ui
{
    public class WpfApplicationHelper : IApplicationHelper
    {
        public WpfApplicationHelper(bool useUiAutomationPeer)
        {
            UseUiAutomationPeer = useUiAutomationPeer;
        }

        public bool UseUiAutomationPeer { get; }
    }
}
