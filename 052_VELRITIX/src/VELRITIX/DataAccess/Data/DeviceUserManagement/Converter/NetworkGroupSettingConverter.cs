using DeviceQueries2;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Groups;
using OBROVIK.DataAccess.DbController.Extensions;
using System.Collections.Generic;
using System.Data;

namespace VELRITIX.DataAccess.Data.DeviceUserManagement.Converter
{
#nullable disable
    /// <summary>
    /// Class for converting NetworkGroupSettings
    /// </summary>
    public sealed class NetworkGroupSettingConverter
    {
        /// <summary>
        /// Create Network Group Setting object.
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>Network Group Setting object</returns>
        private static NetworkGroupSettings CreateNetworkGroupSetting(IDataReader dataReader)
        {
            // Only the group authorization flag is read; a null column value throws, since
            // GetBoolean is used directly.
            return new NetworkGroupSettings()
            {
                IsGroupAuthorizationEnabled = dataReader.GetBoolean(dataReader.GetOrdinal("enable_group_authorization")),
            };
        }

        /// <summary>
        /// Converts NetworkGroupSettings details
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>NetworkGroupSettings settings</returns>
        internal static List<NetworkGroupSettings> ReadSettingsList(IDataReader dataReader)
        {
            // Returns one settings object per row, or an empty list when the result has no rows.
            return DataReaderMapper.ReadAll(dataReader, CreateNetworkGroupSetting);
        }

        /// <summary>
        /// Converts NetworkGroupSetting details
        /// </summary>
        /// <param name="dataReader">data reader</param>
        /// <returns>NetworkGroupSetting details</returns>
        internal static NetworkGroupSettings ReadSingleSettings(IDataReader dataReader)
        {
            // Converts only the first row and ignores any others.
            return DataReaderMapper.ReadFirst(dataReader, CreateNetworkGroupSetting);
        }

    }
#nullable restore
}
