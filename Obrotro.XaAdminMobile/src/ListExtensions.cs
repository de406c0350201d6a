/*
 * Adds stack-style helpers to List<T> that treat the end of the list as the top: Last reads the
 * final element and Pop reads it and then removes it.
 */
using System;
using System.Collections.Generic;

namespace Obrotro.XaAdminMobile
{
    public static class ListExtensions
    {
        public static TSource Last<TSource>(this List<TSource> source)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            // An empty list throws rather than yielding a default value, so callers must check
            // Count first.
            if (source.Count < 1)
                throw new InvalidOperationException("source");

            return source[source.Count - 1];
        }

        public static TSource Pop<TSource>(this List<TSource> source)
        {
            if (source == null)
                throw new ArgumentNullException("source");

            if (source.Count < 1)
                throw new InvalidOperationException("source");

            TSource result = source[source.Count - 1];
            // The item is read before the removal, so the value returned is the one removed;
            // removing the last index shifts no other elements.
            source.RemoveAt(source.Count - 1);
            return result;
        }
    }
}
