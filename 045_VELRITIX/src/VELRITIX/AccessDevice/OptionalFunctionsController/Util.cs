/*
 * Formats a sequence into a single numbered string, each item written as " N. [item]" with
 * numbering starting at 1.
 */
using System.Collections.Generic;
using System.Text;
using VELRITIX.Utility.DomainModel.Device.OptionalsFunctions;

namespace VELRITIX.AccessDevice.OptionalFunctionsController
{
    class Util
    {
        public static string GetCollectionString(IEnumerable<OptionalFunctionType> optionalKitTypes)
        {
            // Items are written through their ToString, giving " 1. [A] 2. [B]" for two items; an
            // empty sequence gives an empty string.
            var count = (uint)1;
            var sb = new StringBuilder();
            foreach (var optionalKitType in optionalKitTypes)
            {
                sb.AppendFormat(" {0}. [{1}]", count++, optionalKitType);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Enum sequences bind to the first overload because IEnumerable covariance does not extend
        /// to value types; reference-type sequences bind here.
        /// </summary>
        public static string GetCollectionString(IEnumerable<object> optionalKits)
        {
            var count = (uint)1;
            var sb = new StringBuilder();
            foreach (var optionalKit in optionalKits)
            {
                sb.AppendFormat(" {0}. [{1}]", count++, optionalKit);
            }

            return sb.ToString();
        }
    }
}
