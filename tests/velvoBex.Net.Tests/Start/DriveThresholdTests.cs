/*
 * Checks the free-space test on the drive holding the temp folder: a zero threshold is not
 * exceeded, and long.MaxValue is.
 */
using System.IO;
using Brarovo.Front.Common.Ui.Core;
using Xunit;

namespace velvoBex.Net.Tests
{
    public class DriveThresholdTests
    {
        [Theory]
        [InlineData(0L, false)]
        [InlineData(long.MaxValue, true)]
        public void ThresholdIsExceededWhenFreeMegabytesAreBelowIt(long threshold, bool exceeded)
        {
            var drive = Path.GetTempPath()[0];

            var (isExceeded, freeMegabytes) = DriveThresholdHelper.IsThresholdExceeded(drive, threshold);

            Assert.Equal(exceeded, isExceeded);
            // Free space, reported in megabytes, must be at least 1 and no more than the drive's
            // total size in MiB.
            Assert.InRange(freeMegabytes, 1, new DriveInfo(drive.ToString()).TotalSize / (1024 * 1024));
        }
    }
}
