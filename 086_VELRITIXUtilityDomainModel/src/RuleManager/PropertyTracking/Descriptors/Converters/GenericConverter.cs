using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters
{
    /// <summary>
    /// Pass-through converter for plain values; it does no parsing of its own.
    /// </summary>
    public class GenericConverter : IPropertyValueConverter
    {
        /// <summary>
        /// Converts a string to some type of object
        /// </summary>
        /// <param name="value">string to convert</param>
        /// <returns>Returns an object</returns>
        public object ConvertFromString(string value)
        {
            // Changing to object returns the same string, so the value stays text after reading
            // back.
            return Convert.ChangeType(value, typeof(object));
        }

        /// <summary>
        /// Converts some type of object to a string
        /// </summary>
        /// <param name="value">The object to convert</param>
        /// <returns>Returns a string</returns>
        public string ConvertToString(object value)
        {
            // Null gives null. A value that is not IConvertible throws InvalidCastException.
            return (string)Convert.ChangeType(value, typeof(string));
        }
    }
}
