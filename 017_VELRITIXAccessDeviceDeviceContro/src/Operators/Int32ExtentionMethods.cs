/*
 * Extends int comparison to nullable values, so a null comparand ranks below every int.
 */
using System;

namespace VELRITIX.AccessDevice.DeviceController.Operators
{
    static class Int32ExtentionMethods
    {
        public static int CompareTo(this int intValue, int? valueToCompare)
        {
            if (valueToCompare.HasValue)
            {
                return intValue.CompareTo(valueToCompare.Value);
            }
            // With no value, the int always compares greater, so 5 against null gives 1.
            return 1;
        }
    }
}
