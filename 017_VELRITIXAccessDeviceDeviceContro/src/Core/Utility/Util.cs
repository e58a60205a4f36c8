using System;

namespace VELRITIX.AccessDevice.DeviceController.Core.Utility
{
    /// <summary>
    /// Small conversions of the operators.
    /// </summary>
    public static class Util
    {
        /// <summary>The numeric value of an enum member.</summary>
        public static int ToInt(Enum value)
        {
            return Convert.ToInt32(value);
        }
    }
}
