namespace Brarovo.Common.Ui.Helpers
{
    public interface IRemotingHelper
    {
        /// <summary>
        /// The program runs in a remote desktop session.
        /// </summary>
        bool IsRemoteSession { get; }
    }
}
