namespace Brarovo.Front.Common.Ui
{
    public interface IApplicationHelper
    {
        /// <summary>
        /// The windows give UI automation (screen readers, test tools) their full element tree;
        /// without it they give none, which keeps large screens fast.
        /// </summary>
        bool UseUiAutomationPeer { get; }
    }
}
