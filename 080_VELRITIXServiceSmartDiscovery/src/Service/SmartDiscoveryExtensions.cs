using System.Collections.Generic;

namespace VELRITIX.Service.SmartDiscovery.Service
{
    public static class SmartDiscoveryExtensions
    {
        /// <summary>
        /// <c>DistinctBy</c> was added in .NET 6; its functionality is reproduced below.
        /// </summary>
        private static IEnumerable<T0> DistinctBy<T0, T1>(this IEnumerable<T0> items, System.Func<T0, T1> p)
        {
            // Created per enumeration, since the iterator runs lazily, so each pass starts with no
            // keys seen.
            var history = new HashSet<T1>();
            foreach(var item in items)
            {
                // Add returns false for a repeated key, so only each key's first item survives, in
                // source order.
                if (!history.Add(p(item))) continue;
                yield return item;
            }
        }
    }
    
}
