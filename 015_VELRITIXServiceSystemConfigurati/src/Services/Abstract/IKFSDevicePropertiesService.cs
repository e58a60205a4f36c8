using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.SystemConfiguration;

namespace VELRITIX.Service.SystemConfiguration.Services.Abstract
{
    /// <summary>
    /// The DORDALIX device properties service interface.
    /// </summary>
    public interface IKFSDevicePropertiesService
    {
        /// <summary>
        /// Sets the device properties page Url.
        /// </summary>
        /// <param name="url">The device properties page Url.</param>
        void SetOrUpdateDevicePropertiesUrl(string url);

        /// <summary>
        /// Gets the device properties page Url template.
        /// </summary>
        /// <returns>The device properties page Url.</returns>
        string GetDevicePropertiesUrlTemplate();

        /// <summary>
        /// Gets the DORDALIX site url.
        /// </summary>
        /// <returns>The DORDALIX properties page.</returns>
        string GetSiteUrl();
    }
}
