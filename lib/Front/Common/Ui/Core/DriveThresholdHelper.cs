using System.IO;

namespace Brarovo.Front.Common.Ui.Core
{
    public static class DriveThresholdHelper
    {
        /// <summary>
        /// Gives whether the free space on the drive is below the threshold, and the free space in MB.
        /// </summary>
        public static (bool, long) IsThresholdExceeded(char drive, long thresholdMegabytes)
        {
            var freeMegabytes = new DriveInfo(drive.ToString()).AvailableFreeSpace / (1024 * 1024);
            return (freeMegabytes < thresholdMegabytes, freeMegabytes);
        }
    }
}
