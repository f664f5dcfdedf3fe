using System;
using System.Collections.Generic;

namespace PririNo
{
    public static class EnumerableExtensions
    {
        /// <summary>
        /// Runs the action on each item of the sequence, in order, to change the items in place.
        /// </summary>
        public static void Update<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
            {
                action(item);
            }
        }
    }
}
