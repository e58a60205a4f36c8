using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constraints;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using System.Collections.Generic;
using VELRITIX.Worker.DeviceSettings.Services.PropertyWorkers.ProprtyExtractors;
using OBROVIK.Utility.DomainModel.Exceptions;
namespace VELRITIX.Worker.DeviceSettings.Services.Validation.Abstract
{
    /// <summary>
    /// Validates setting values.
    /// </summary>
    public interface IValuesValidator
    {
        /// <summary>
        /// Gets the device constraints.
        /// </summary>
        /// <param name="deviceController"></param>
        /// <param name="propExtractor"></param>
        /// <param name="modelName"></param>
        /// <param name="supportedProperty"></param>
        /// <param name="isDevicePropertiesPage"></param>
        Dictionary<int, DevicePropertyConstraints> GetDeviceConstraints(
           IDeviceControllerAdapter deviceController, DeviceSettingsPropertiesExtractor propExtractor,
           string modelName, IReadOnlyDictionary<int, DeviceSettingInfo> supportedProperty,
           bool isDevicePropertiesPage);

        /// <summary>
        /// Get the validation for Advanced Setting
        /// </summary>
        Dictionary<int, DeviceAdvancedConstraints> GetAdvancedConstraints();

        /// <summary>
        /// Gets the property constraints.
        /// </summary>
        /// <param name="propertyId">The property identifier.</param>
        /// <returns>The constrains for the properties</returns>
        AdvancedConstraints GetPropertyConstraints(int propertyId);

        /// <summary>
        /// Validates the specified values.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="deviceInfo">Constrains information.</param>
        /// <param name="errors">The errors.</param>
        /// <returns><c>true</c> if all valid; otherwise <c>false</c>.</returns>
        bool Validate(DeviceSettingsValues values, DeviceSettingsDeviceInfo deviceInfo,
            out List<KeyValuePair<int, DeviceSettingError>> errors);


        /// <summary>
        /// Validates the specific value for the setting (Useful for device properties page).
        /// </summary>
        /// <param name="uiValue">The values.</param>
        /// <param name="property">the property or null in case of unsopported</param>
        /// <param name="error">The returned error.</param>
        /// <param name="allValues">All the uivalues.</param>
        /// <param name="deviceId">device Id if known</param>
        /// <returns><c>true</c> if valid; otherwise <c>false</c>.</returns>
        /// <exception cref="UtilityException">in case of unsupported property id. </exception>
        public bool Validate(string uiValue, DeviceSettingInfo property,DeviceSettingsValues allValues, out DeviceSettingError error,string deviceId = null);
    }
}
