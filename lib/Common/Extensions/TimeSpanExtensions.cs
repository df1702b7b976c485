/*
 * Adds spans up from zero, so an empty sequence gives TimeSpan.Zero; an overflowing total throws.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.Common.Extensions
{
    public static class TimeSpanExtensions
    {
        public static TimeSpan Sum(this IEnumerable<TimeSpan> spans)
        {
            return spans.Aggregate(TimeSpan.Zero, (total, span) => total + span);
        }
    }
}
