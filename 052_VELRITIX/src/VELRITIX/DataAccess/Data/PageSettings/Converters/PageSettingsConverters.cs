/*
 * Turns page-settings query results into a PageSettings object and looks up a user id, reading
 * only the first row of each result.
 */
using VELRITIX.Utility.DomainModel.SystemConfiguration;
using OBROVIK.DataAccess.DbController.Extensions;
using System;
using System.Data;

namespace VELRITIX.DataAccess.Data.PageSettings.Converters
{
    static class PageSettingsConverters
    {
      internal static VELRITIX.Utility.DomainModel.SystemConfiguration.PageSettings PageSettingsFrom(IDataReader reader)
      {
        if (!reader.Read())
        {
          // If there are no page settings return the default settings
          return VELRITIX.Utility.DomainModel.SystemConfiguration.PageSettings.GetDefaulSettings();
        }

        // Both values are read by column name and converted to their enums by GetEnum. Any further
        // rows in the reader are ignored.
        var settings = new VELRITIX.Utility.DomainModel.SystemConfiguration.PageSettings
        {
          AmountOfItems = reader.GetEnum<Utility.DomainModel.SystemConfiguration.Enums.AmountItemsPerPage>("amount_items_per_page"),
          FeatureType = reader.GetEnum<Utility.DomainModel.SystemConfiguration.Enums.ItemsPerPageFeatureType>("feature_type")
        };

        return settings;
      }

      internal static int UserIdFrom(IDataReader reader)
      {
        // A login with no matching row throws here instead of returning a default id.
        if (!reader.Read())
        {
          throw new Exception("User was not found");
        }

        return reader.GetInt32(reader.GetOrdinal("user_id"));
      }
    }
}
