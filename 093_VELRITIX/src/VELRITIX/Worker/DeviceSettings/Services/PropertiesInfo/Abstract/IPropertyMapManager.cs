using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using System.Collections.Generic;

namespace VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract
{
    /// <summary>
    /// Manages the mapping between properties, and device controller.
    /// </summary>
    public interface IPropertyMapManager
    {
        /// <summary>
        /// Gets the all properties.(Basics and advanced)
        /// </summary>
        List<PropertyMapEntry> GetAllProperties();

        /// <summary>
        /// Gets the all properties.(Basics and advanced)
        /// </summary>
        Dictionary<int, PropertyMapEntry> GetAllPropertiesMap();

        /// <summary>
        /// Gets the all the properties with advanced settings
        /// </summary>
        Dictionary<int, PropertyMapEntry> GetAllPropertiesWithAdvanced();

        /// <summary>
        /// Converts the UI value to mste value.
        /// </summary>
        /// <param name="settingValue">The setting value.</param>
        /// <param name="deviceId">The id to extract additional infomration about the property</param>
        /// <param name="deviceValues">The values to extract additional infomration about the property</param>
        /// <param name="isPropertyBRAVALIA">The indicator of BRAVALIA property</param>
        /// <exception cref="UtilityException"></exception>
        object ConvertUiSettingValueToMsteValue(KeyValuePair<int, object> settingValue, string deviceId = null, object deviceValues = null, bool? isPropertyBRAVALIA = null);

        /// <summary>
        /// Gets the general property infos.
        /// </summary>
        Dictionary<int, PropertyInfo> GetGeneralPropertyInfos();

        /// <summary>
        /// Speicific function to get only the properties of type DeviceSettingsAdvancedPropertyInfo
        /// </summary>
        Dictionary<int, PropertyMapEntry> GetAdvancedPropertyInfos();

        /// <summary>
        /// Speicific function to get only genric properties of type DeviceSettingInfo
        /// </summary>
        Dictionary<int, PropertyInfo> GetBasicPropertiesInfos();

        /// <summary>
        /// Gets the localizable property ids.
        /// </summary>
        int[] GetAllLocalizableProperties();

        /// <summary>
        /// Gets the sanitization datetime property ids
        /// </summary>
        List<int> GetSanitizationDateTimeProperties();

		/// <summary>
		/// Gets parameter list from a key value pair,so responsible class could extend mapping.
		/// </summary>
		/// <param name="keyValuePair">key value pair</param>
		void AddParamList(KeyValuePair<int, object> keyValuePair);

        /// <summary>
        /// Sets the Fax Port1 and Port2 Status
        /// </summary>
        void SetFaxPortStatus(bool isFaxPort1Enabled, bool isFaxPort2Enabled);
    }
}
