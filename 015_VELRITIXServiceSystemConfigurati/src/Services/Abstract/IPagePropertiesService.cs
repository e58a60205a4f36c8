using VELRITIX.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;

namespace VELRITIX.Service.SystemConfiguration.Services.Abstract
{
    /// <summary>
    /// Interface for PageSettings service.
    /// </summary>
    public interface IPagePropertiesService
    {
        /// <summary>
        /// Get PageSettings for User.
        /// </summary>
        /// <param name="feature">The feature.</param>
        /// <param name="userLogin">The User login.</param>
        /// <returns>the PageSettings.</returns>
        PageSettings GetPageSettings(ItemsPerPageFeatureType feature, string userLogin);

        /// <summary>
        ///  Set Page Options for User.
        /// </summary>
        /// <param name="pageSettings">the page settings to save.</param>
        /// <param name="userLogin">The user login.</param>
        /// <returns>True if success.</returns>
        bool SetPageSettings(PageSettings pageSettings, string userLogin);
    }
}
