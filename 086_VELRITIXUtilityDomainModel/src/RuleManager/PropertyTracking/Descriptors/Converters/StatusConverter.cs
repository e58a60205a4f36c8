using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using System;
using KD_DeviceModel = VELRITIX.Utility.DomainModel.Device.Enums;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters
{
    public class StatusConverter : IPropertyValueConverter
    {
        /// <summary>
        /// Converts a string to some type of object
        /// </summary>
        /// <param name="value">string to convert</param>
        /// <returns>Returns an object</returns>
        public object ConvertFromString(string value)
        {
            // These three numeric strings are read before Enum.Parse so that they map to named
            // statuses, whatever numbers those members carry.
            if (value == "2048")
                return KD_DeviceModel.DeviceStatus.NotConnected;

            if (value == "1024")
                return KD_DeviceModel.DeviceStatus.Offline;

            if (value == "4096")
                return KD_DeviceModel.DeviceStatus.NeedsAttention;

           // Any other text goes to Enum.Parse, which accepts member names or numbers. Null
           // throws.
           return Enum.Parse(typeof(KD_DeviceModel.DeviceStatus), value);
        }

        /// <summary>
        /// Converts some type of object to a string
        /// </summary>
        /// <param name="value">The object to convert</param>
        /// <returns>Returns a string</returns>
        public string ConvertToString(object value)
        {
            return value.ToString();
        }
    }
}
