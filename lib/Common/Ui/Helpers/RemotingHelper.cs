/*
 * Asks Win32 GetSystemMetrics for SM_REMOTESESSION on every read; a nonzero answer means a Remote
 * Desktop session.
 */
using System.Runtime.InteropServices;

namespace Brarovo.Common.Ui.Helpers
{
    public class RemotingHelper : IRemotingHelper
    {
        private const int SmRemoteSession = 0x1000;

        [DllImport("user32.dll")]
        private static extern int GetSystemMetrics(int index);

        public bool IsRemoteSession
        {
            get { return GetSystemMetrics(SmRemoteSession) != 0; }
        }
    }
}
