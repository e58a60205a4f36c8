/*
 * Maps each row of the cloud access select to one item by column name, so the column order
 * returned by SELECT * does not matter.
 */
using System.Collections.Generic;
using System.Data;
using VELRITIX.Utility.DomainModel.CloudAccess;
using OBROVIK.DataAccess.DbController.Extensions;

namespace VELRITIX.DataAccess.Data.CloudAccess.Converters;

public static class CloudAccessConverter
{
    #region Public Methods

    /// <summary>
    /// Reads until the reader is exhausted; no rows give an empty list, never null. A null
    /// cloud_setting_id or port_number becomes 0, while null text columns stay null.
    /// </summary>
    public static List<CloudAccessItem> GetCloudAccessSettings (IDataReader dataReader)
    {
        var cloudItems = new List<CloudAccessItem> ();

        while (dataReader.Read ())
        {
            var cloudItem = new CloudAccessItem ();
            cloudItem.CloudId = dataReader.GetIntNullable ("cloud_setting_id") ?? 0;
            cloudItem.CloudName = dataReader.GetStringNullable ("name");
            cloudItem.CloudPortNumber = dataReader.GetIntNullable ("port_number") ?? 0;
            cloudItem.CloudHostName = dataReader.GetStringNullable ("host_name");
            cloudItem.CloudSubName = dataReader.GetStringNullable ("subname");
            cloudItems.Add (cloudItem);
        }

        return cloudItems;
    }

    #endregion Public Methods
}
