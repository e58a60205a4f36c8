using System;
using System.Collections.Generic;
using System.Linq;

namespace OBROVIK.Utility.Common
{
    /// <summary>
    /// Splits a sequence into runs of a given size, e.g. to keep a list of query parameters under
    /// the database's limit.
    /// </summary>
    public static class BatchExtensions
    {
        /// <summary>
        /// Consecutive batches of at most <paramref name="size"/> items, in order; the last one may
        /// be shorter. An empty sequence gives no batch.
        /// </summary>
        public static IEnumerable<IEnumerable<T>> Batch<T>(this IEnumerable<T> source, int size)
        {
            if (source == null)
                throw new ArgumentNullException(nameof(source));
            if (size <= 0)
                throw new ArgumentOutOfRangeException(nameof(size));

            return source.Chunk(size);
        }
    }
}
