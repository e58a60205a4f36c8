using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Mste.Enum;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services.PropertiesInfo.Abstract;
using OBROVIK.Utility.DomainModel.Exceptions;
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;

namespace VELRITIX.Worker.DeviceSettings.Services.Mste.Abstract
{
    /// <summary>
    /// Mste values converter.
    /// </summary>
    public interface IMsteValuesConverter
    {
        /// <summary>
        /// Converts <see cref="DeviceSettingsValues"/> to xml.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="deviceId">The device id.</param>
        MsteFileResult Serialize(DeviceSettingsValues values, string deviceId);

        /// <summary>
        /// Converts a mste file to <see cref="DeviceSettingsValues"/>
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="type">The type.</param>
        /// <param name="additionalSettings">The additional settings. (Ids as keys and uiValue as values).</param>
        /// <param name="deviceController">adapter for the device controller</param>
        /// <param name="deviceSettingsInfo">The device settings information.</param>
        DeviceSettingsValues Deserialize(Stream stream, MsteFileType type,
            out Dictionary<int, string> additionalSettings, IDeviceControllerAdapter deviceController = null, DeviceSettingsDeviceInfo deviceSettingsInfo = null);

        /// <summary>
        /// Gets the value of a given mste element
        /// </summary>
        /// <param name="element">The element of the mste file.</param>
        /// <returns>The boxed value of the property</returns>
        /// <exception cref="MsteException">If the element is not valid.</exception>
        object GetPropertyValue(string element);

        /// <summary>
        /// Gets the value of a given mste element
        /// </summary>
        /// <param name="element">The element of the mste file.</param>
        /// <returns>The boxed value of the property</returns>
        /// <exception cref="MsteException">If the element is not valid.</exception>
        object GetPropertyValue(XElement element);
    }
}
