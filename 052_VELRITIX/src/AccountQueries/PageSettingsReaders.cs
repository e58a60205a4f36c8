/*
 * Turns the first row of a page-settings or user lookup result into a value; each reader reads at
 * most one row.
 */
using System;
using System.Data;
using VELRITIX.Utility.DomainModel.SystemConfiguration;
using VELRITIX.Utility.DomainModel.SystemConfiguration.Enums;
using OBROVIK.DataAccess.DbController.Extensions;

namespace AccountQueries
{
    internal static class PageSettingsReaders
    {
        internal static PageSettings ReadPageSettings(IDataReader rdr)
        {
            if(!rdr.Read())
            {
                // With no stored row this falls back to the defaults, and the caller replaces a
                // FeatureType left at the enum's default with the feature it asked for.
                return PageSettings.GetDefaulSettings();
            }

            return new PageSettings()
            {
                AmountOfItems = rdr.GetEnum<AmountItemsPerPage>("amount_items_per_page"),
                FeatureType = rdr.GetEnum<ItemsPerPageFeatureType>("feature_type")
            };
        }

        internal static int ReadUserId(IDataReader rdr)
        {
            if(!rdr.Read())
            {
                // A login with no user row is an error here, and GetUserIdByLogin logs it and
                // rethrows it.
                throw new Exception("User was not found");
            }

            return rdr.GetInt32(rdr.GetOrdinal("user_id"));
        }
    }
}
