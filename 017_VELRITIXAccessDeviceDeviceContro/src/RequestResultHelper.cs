/*
 * Unwraps a RequestResult into plain values: an int, a string only when no error code is set, or a
 * new string list copied from its list value.
 */
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.AccessDevice.DeviceController
{
    public sealed class RequestResultHelper
    {
        public static int GetInteger(RequestResult requestResult)
        {
            // Yields -1 (VALUE_UNKNOWN) when the stored value is not an int.
            return requestResult.IntegerValue;
        }

        public static string GetString(RequestResult requestResult)
        {
            if (!requestResult.IsSuccess())
            {
                return null;
            }

            return requestResult.StringValue;
        }
        public static List<string> GetVector(RequestResult requestResult)
        {
            List<string> lstTemp = null;

            if (requestResult.VectorValue != null)
            {
                // Cast throws if any element is not a string.
                lstTemp = new List<string>(requestResult.VectorValue.Cast<string>());
            }

            return lstTemp;


        }
    }
}
