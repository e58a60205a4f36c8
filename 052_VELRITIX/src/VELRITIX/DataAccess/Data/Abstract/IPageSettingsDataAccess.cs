using VELRITIX.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;

namespace VELRITIX.DataAccess.Data.Abstract
{
    using PageSettings = VELRITIX.Utility.DomainModel.SystemConfiguration.PageSettings;

    /// <summary>
    /// Represents a set of methods to work with feature page size settings in <see cref="ItemsPerPageFeatureType"/>
    /// </summary>
    public interface IPageSettingsDataAccess
    {
        /// <summary>
        /// Gets VELRITIX feature user pergeSize settings
        /// </summary>
        /// <param name="feature">Type of VELRITIX feature</param>
        /// <param name="userLogin">User account login</param>
        /// <returns><see cref="PageSettings">PageSettings</see></returns>
        PageSettings GetFeaturePageSettings(ItemsPerPageFeatureType feature, string userLogin);

        /// <summary>
        /// Sets VELRITIX feature user pergeSize settings
        /// </summary>
        /// <param name="pageSettings"> page setting to set for user</param>
        /// <param name="userLogin">User account login</param>
        /// <returns>True if the settings were saved, otherwise false</returns>
        bool SetFeaturePageSettings(PageSettings pageSettings, string userLogin);
    }
}
