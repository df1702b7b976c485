using System;

namespace Brarovo.Framework.Src
{
    /// <summary>
    /// A moment on the system tick count, the millisecond clock that GetLastInputInfo reports on.
    /// The count wraps after about 49.7 days; the difference of two stamps stays right across the
    /// wrap as long as they lie less than that apart.
    /// </summary>
    public struct TimeStamp
    {
        private readonly uint ticksCount;

        private TimeStamp(uint ticksCount)
        {
            this.ticksCount = ticksCount;
        }

        public static TimeStamp Now()
        {
            return new TimeStamp(unchecked((uint)Environment.TickCount));
        }

        public static TimeStamp FromTicksCount(uint ticksCount)
        {
            return new TimeStamp(ticksCount);
        }

        public static TimeSpan operator -(TimeStamp later, TimeStamp earlier)
        {
            return TimeSpan.FromMilliseconds(unchecked(later.ticksCount - earlier.ticksCount));
        }
    }
}
