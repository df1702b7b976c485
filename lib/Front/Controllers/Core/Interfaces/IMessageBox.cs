namespace Brarovo.Front.Controllers.Core.Interfaces
{
    public interface IMessageBox
    {
        void ShowError(string text);

        void ShowWarning(string text);

        /// <summary>
        /// True when the user pressed OK.
        /// </summary>
        bool ShowOkCancel(string text, string caption);
    }
}
