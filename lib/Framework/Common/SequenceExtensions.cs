/*
 * Wraps any single value, null included, in a lazy one-item sequence.
 */
using System.Collections.Generic;

namespace Brarovo.Framework.Common
{
    public static class SequenceExtensions
    {
        public static IEnumerable<T> AsSequence<T>(this T item)
        {
            yield return item;
        }
    }
}
