using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters.Abstract;
using Newtonsoft.Json;
using System.Collections.Generic;
using System.Linq;

namespace VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking.Descriptors.Converters
{
    /// <summary>
    /// Keeps each alert's DecodedCode in full as JSON, where AlertConverter reduces alerts to
    /// flags.
    /// </summary>
    public class UnshrinkedAlertConverter : IPropertyValueConverter
    {
        /// <summary>
        /// Converts a string to some type of object
        /// </summary>
        /// <param name="value">string to convert</param>
        /// <returns>Returns an object</returns>
        public object ConvertFromString(string value)
        {
            // Empty text makes Newtonsoft return null, which the comparator treats as no alerts.
            return JsonConvert.DeserializeObject<IEnumerable<DecodedAlert>>(value);
        }

        /// <summary>
        /// Converts some type of object to a string
        /// </summary>
        /// <param name="value">The object to convert</param>
        /// <returns>Returns a string</returns>
        public string ConvertToString(object value)
        {

            // Any value that is not a DeviceAlert sequence stays null and is stored as an empty
            // string.
            IEnumerable<DecodedAlert> decodedAlerts = null;
            if (value is IEnumerable<DeviceAlert>)
            {
                decodedAlerts = from DeviceAlert deviceAlert in value as IEnumerable<DeviceAlert>
                                select deviceAlert.DecodedCode;

            }

            // Serializing straight away runs the query here, while value is still in hand.
            return decodedAlerts == null ? string.Empty : JsonConvert.SerializeObject(decodedAlerts);
        }
    }
}
