/*
 * IsEmpty stops after the first element it finds. ForEach enumerates the source once and
 * immediately. Join puts the separator between items and writes null items as empty text.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Brarovo.Framework.Common.Extensions
{
    public static class EnumerableExtensions
    {
        public static bool IsEmpty<T>(this IEnumerable<T> source)
        {
            return !source.Any();
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (var item in source)
                action(item);
        }

        public static string Join(this IEnumerable<string> source, string separator)
        {
            return string.Join(separator, source);
        }
    }
}
