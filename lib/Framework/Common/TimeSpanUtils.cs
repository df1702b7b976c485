/*
 * Returns the shorter of two time spans, or the second when they are equal.
 */
using System;

namespace Brarovo.Framework.Common
{
    public static class TimeSpanUtils
    {
        public static TimeSpan Min(TimeSpan first, TimeSpan second)
        {
            return first < second ? first : second;
        }
    }
}
