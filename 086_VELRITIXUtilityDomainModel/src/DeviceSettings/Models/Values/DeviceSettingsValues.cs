using System.Collections.Generic;
using Newtonsoft.Json;
using VELRITIX.Utility.DomainModel.DeviceSettings.Converting;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// Setting values keyed by setting id. A value is a string, a list of strings, nested values or a\nlist of nested values; in JSON it is an object keyed by the numeric id.
    /// </summary>
    [JsonConverter(typeof(DeviceSettingsValuesJsonConverter))]
    public class DeviceSettingsValues : Dictionary<int, object>
    {
        public DeviceSettingsValues()
        {
        }
    }
}
