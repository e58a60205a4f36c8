namespace VELRITIX.AccessDevice.NetworkGroupsController.Abstract
{
    using VELRITIX.AccessDevice.NetworkGroupsController.ModelHandling;
    using VELRITIX.AccessDevice.NetworkGroupsController.Models;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Constants;
    using System.Collections.Generic;

    /// <summary>
    /// Provides methods for retrieving and setting the authentication settings.
    /// </summary>
    public interface IAuthenticationSettingsController
    {
        /// <summary>
        /// The method gets the authentication settings model for further working with it.
        /// </summary>
        /// <returns>The authentication settings model.</returns>
        SecurityModel GetModel();

        /// <summary>
        /// Reinitializes the authentication settings model.
        /// </summary>
        void Reinitialize();

        /// <summary>
        /// The method gets the authentication settings value.
        /// </summary>
        /// <returns>The authentication settings value.</returns>
        SecurityValue GetSettingsValue();

        /// <summary>
        /// The method submits the given authentication settings on the device.
        /// </summary>
        /// <param name="securitySettings">The authentication settings.</param>
        /// <returns>The results of the authentication settings modification.</returns>
        List<DeviceSettingSetResult<SecurityValueSettings, DeviceSettingSetStatus>> SetSettingsValue(SecurityValue securitySettings);
    }
}
