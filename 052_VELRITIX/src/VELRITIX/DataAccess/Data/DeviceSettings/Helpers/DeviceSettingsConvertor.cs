/*
 * Maps rows from an IDataReader into settings strings, device property lists and message board
 * items, each static method reading forward from the reader's current position and looking columns
 * up by name. The two settings-value readers take at most the first row, DeviceMessageBoardFrom
 * reads all rows and keeps the last value, and the list readers turn every remaining row into one
 * object. Nullable columns go through the GetStringNullable, GetBooleanNullable and GetEnum
 * extensions, while required ones use GetOrdinal with the typed IDataReader getters.
 */
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using DeviceSettingsModels = VELRITIX.Utility.DomainModel.DeviceSettings;

namespace VELRITIX.DataAccess.Data.DeviceSettings.Helpers
{
    internal class DeviceSettingsConvertor
    {
        /// <summary>
        /// Reads only the first row and returns null when the reader has none, so an empty result
        /// and a missing settings row look the same to the caller.
        /// </summary>
        internal static string DeviceSettingsValuesFrom(IDataReader dataReader)
        {
            return dataReader.Read() ? dataReader.GetString(dataReader.GetOrdinal("values")) : null;
        }

        /// <summary>
        /// Same single-row rule as DeviceSettingsValuesFrom, but for the advanced_values column.
        /// </summary>
        internal static string AdvancedDeviceSettingsValuesFrom(IDataReader dataReader)
        {
            return dataReader.Read() ? dataReader.GetString(dataReader.GetOrdinal("advanced_values")) : null;
        }

        /// <summary>
        /// Builds one entry per row; device_id is read as required, the name and firmware columns
        /// may be null, and each flag that is null in the row defaults to false.
        /// </summary>
        internal static List<DeviceSettingsPropertiesInformation> DeviceInformationValuesFrom(IDataReader dataReader)
        {
            var result = new List<DeviceSettingsPropertiesInformation>();

            while (dataReader.Read())
            {
                var item = new DeviceSettingsPropertiesInformation();
                item.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                item.ModelName = dataReader.GetStringNullable("model_name");
                item.BaseModelName = dataReader.GetStringNullable("base_model_name");
                item.FaxFirmware1 = dataReader.GetStringNullable("fax_firmware_port1");
                item.FaxFirmware2 = dataReader.GetStringNullable("fax_firmware_port2");
                item.ColorFirmware1 = dataReader.GetStringNullable("color1_firmware");
                item.ColorFirmware2 = dataReader.GetStringNullable("color2_firmware");
                item.IsScanExtensionActivated = dataReader.GetBooleanNullable("is_scan_extension_activated") ?? false;
                item.IsPdfSearchable = dataReader.GetBooleanNullable("is_pdf_searchable") ?? false;
                item.IsWifiConnected = dataReader.GetBooleanNullable("is_wifi_connected") ?? false;
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Every row overwrites value, so with several rows the last row's enabled wins; no rows,
        /// or a null in the last row, give null.
        /// </summary>
        internal static bool? DeviceMessageBoardFrom(IDataReader dataReader)
        {
            bool? value = null;
            while (dataReader.Read())
            {
                value = dataReader.GetBooleanNullable("enabled");
            }

            return value;
        }

        /// <summary>
        /// Reads id, priority, priority_show and last_update as required columns, the two texts as
        /// nullable, and the three enum columns through GetEnum.
        /// </summary>
        internal static IEnumerable<MessageBoardItem> MessageBoardItemsFrom(IDataReader dataReader)
        {
            var result = new List<MessageBoardItem>();
            while (dataReader.Read())
            {
                var item = new MessageBoardItem
                {
                    Id = dataReader.GetInt32(dataReader.GetOrdinal("id")),
                    Body = dataReader.GetStringNullable("body"),
                    Title = dataReader.GetStringNullable("title"),
                    Priority = dataReader.GetInt32(dataReader.GetOrdinal("priority")),
                    PriorityShow = dataReader.GetBoolean(dataReader.GetOrdinal("priority_show")),
                    LastUpdate = dataReader.GetDateTime(dataReader.GetOrdinal("last_update")),
                    MessageType = dataReader.GetEnum<MessageType>("message_type"),
                    DeviceToShow = dataReader.GetEnum<DeviceToShow>("device_to_show"),
                    PlaceToShow = dataReader.GetEnum<PlaceToShow>("place_to_show")
                };
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// Here title is read as required while body may be null, and insert_date fills SendTime.
        /// </summary>
        internal static List<MessageBoardHistoryItem> SelectMessageBoardHistory(IDataReader dataReader)
        {
            var result = new List<MessageBoardHistoryItem>();
            while (dataReader.Read())
            {
                var item = new MessageBoardHistoryItem
                {
                    Id = dataReader.GetInt32(dataReader.GetOrdinal("id")),
                    Title = dataReader.GetString(dataReader.GetOrdinal("title")),
                    Body = dataReader.GetStringNullable("body"),
                    SendTime = dataReader.GetDateTime(dataReader.GetOrdinal("insert_date"))
                };
                result.Add(item);
            }

            return result;
        }

        /// <summary>
        /// The qualified type resolves through the DeviceSettingsModels alias into the imported
        /// MessageBoard namespace; unlike MessageBoardItemsFrom, this reads no last_update, so
        /// LastUpdate is not set here.
        /// </summary>
        internal static IEnumerable<DeviceSettingsModels.MessageBoard.MessageBoardItem> MessageBoardItems(IDataReader dataReader)
        {
            var result = new List<DeviceSettingsModels.MessageBoard.MessageBoardItem>();
            while (dataReader.Read())
            {
                var item = new DeviceSettingsModels.MessageBoard.MessageBoardItem
                {
                    Id = dataReader.GetInt32(dataReader.GetOrdinal("id")),
                    Body = dataReader.GetStringNullable("body"),
                    Title = dataReader.GetStringNullable("title"),
                    Priority = dataReader.GetInt32(dataReader.GetOrdinal("priority")),
                    PriorityShow = dataReader.GetBoolean(dataReader.GetOrdinal("priority_show")),
                    MessageType = dataReader.GetEnum<Utility.DomainModel.DeviceSettings.MessageBoard.Enums.MessageType>("message_type"),
                    DeviceToShow = dataReader.GetEnum<Utility.DomainModel.DeviceSettings.MessageBoard.Enums.DeviceToShow>("device_to_show"),
                    PlaceToShow = dataReader.GetEnum<Utility.DomainModel.DeviceSettings.MessageBoard.Enums.PlaceToShow>("place_to_show")
                };
                result.Add(item);
            }

            return result;
        }
    }
}
