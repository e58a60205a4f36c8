using System.Collections.Generic;
using Newtonsoft.Json;
using VELRITIX.Utility.DomainModel.DeviceSettings.Converting;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;

namespace VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values
{
    /// <summary>
    /// Screen descriptions of the supported settings, keyed by setting id.
    /// </summary>
    [JsonConverter(typeof(SupportedSettingsJsonConverter))]
    public class SupportedSettingsModel : Dictionary<int, IUISettingEntity>
    {
        public SupportedSettingsModel()
        {
        }

        /// <summary>
        /// Converts each setting to its screen description, keeping the setting ids as keys. A null
        /// dictionary gives an empty model.
        /// </summary>
        public SupportedSettingsModel(IDictionary<int, DeviceSettingInfo> settings)
        {
            if (settings == null)
            {
                return;
            }

            foreach (var setting in settings)
            {
                this[setting.Key] = setting.Value?.ConvertToUI();
            }
        }
    }
}
