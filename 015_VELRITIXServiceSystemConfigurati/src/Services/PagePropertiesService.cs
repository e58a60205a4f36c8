/*
 * Reads and writes one user's paging settings for one feature through IPageSettingsDataAccess.
 * Every value passes through ValidateRange in both directions, so enum values read back from the
 * store or sent by a caller always end up within the declared members.
 */
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.SystemConfiguration.Services.Abstract;
using VELRITIX.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;
using Microsoft.Extensions.Logging;
using System;

namespace VELRITIX.Service.SystemConfiguration.Services
{
    public class PagePropertiesService : IPagePropertiesService
    {
        #region Init

        IPageSettingsDataAccess DataAccess;
        ILogger<PagePropertiesService> Logger;

        public PagePropertiesService(IPageSettingsDataAccess dataAccess,
                                     ILogger<PagePropertiesService> logger)
        {
            DataAccess = dataAccess;
            Logger = logger;
        }

        #endregion

        #region Public methods

        public PageSettings GetPageSettings(ItemsPerPageFeatureType feature, string userLogin)
        {
            var pageSettings = DataAccess.GetFeaturePageSettings(feature, userLogin);
            return ValidateRange(pageSettings);
        }

        public bool SetPageSettings(PageSettings pageSettings, string userLogin)
        {
            // The caller's object is corrected in place before it is saved, so the caller keeps
            // the same values that were stored.
            var settings = ValidateRange(pageSettings);
            return DataAccess.SetFeaturePageSettings(settings, userLogin);
        }
        #endregion

        #region PrivateMethod

        /// <summary>
        /// Null passes through untouched. A value not declared in its enum, such as an arbitrary
        /// number cast to AmountItemsPerPage, is replaced by All or by UserManagementRoleMembers.
        /// Declared values are left as they are.
        /// </summary>
        private PageSettings ValidateRange(PageSettings pageSettings)
        {
            if (pageSettings != null)
            {
                if (!Enum.IsDefined(typeof(AmountItemsPerPage), pageSettings.AmountOfItems))
                {
                    pageSettings.AmountOfItems = AmountItemsPerPage.All;
                }
                if (!Enum.IsDefined(typeof(ItemsPerPageFeatureType), pageSettings.FeatureType))
                {
                    pageSettings.FeatureType = ItemsPerPageFeatureType.UserManagementRoleMembers;
                }
            }
            return pageSettings;
        }

        #endregion
    }
}
