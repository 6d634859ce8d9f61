/*
 * Adds an emptiness test for any sequence. It answers from the list count when it can, and
 * otherwise reads at most one element.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MeldeRix.Graphics;
using MeldeRix.Graphics.OpenGL;

namespace MeldeRix.Extensions
{
    public static class Enumerable
    {
        /// <summary>
        /// Returns true if the source enumerable is empty.
        /// </summary>
        public static bool IsEmpty<TSource>(this IEnumerable<TSource> source)
        {
            if(source == null)
                throw new ArgumentNullException("source");
            // Lists answer from Count without being enumerated.
            IList<TSource> collectionoft = source as IList<TSource>;
            if(collectionoft != null)
                return (collectionoft.Count == 0);
            // The fallback starts a real enumeration, so a lazy source runs until it produces its
            // first element.
            using(IEnumerator<TSource> enumerator = source.GetEnumerator())
                return !enumerator.MoveNext();
        }
    }
}
