/*
 * Turns rows from an IDataReader into device-setting and message-board values. Each method
 * advances the reader itself with Read, so the caller passes a freshly executed reader. The caller
 * gets back a value from the first row (ReadValues, ReadAdvancedValues), the flag from the last
 * row (ReadEnabled), or one object per row. Columns are looked up by name, so the SELECT must
 * spell or alias them exactly as written here. Columns read with plain GetString, GetInt32,
 * GetBoolean or GetDateTime are expected to be non-null, while the other columns go through the
 * ...Nullable extensions.
 */
using System.Collections.Generic;
using System.Data;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard.Enums;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using OBROVIK.DataAccess.DbController.Extensions;

namespace DeviceQueries2;

internal class DataReaderMapper2
{
    /// <summary>
    /// Only the first row is read and any further rows are ignored; an empty result returns null
    /// rather than throwing.
    /// </summary>
    internal static string ReadValues(IDataReader reader)
    {
        if (reader.Read())
            return reader.GetString(reader.GetOrdinal("values"));
        return null;
    }

    internal static string ReadAdvancedValues(IDataReader reader)
    {
        if (reader.Read())
            return reader.GetString(reader.GetOrdinal("advanced_values"));
        return null;
    }

    /// <summary>
    /// Builds one DeviceSettingsPropertiesInformation per row; with no rows it returns an empty
    /// list, not null.
    /// </summary>
    internal static List<DeviceSettingsPropertiesInformation> ReadDeviceSettingsProperties(IDataReader reader)
    {
        List<DeviceSettingsPropertiesInformation> items = new List<DeviceSettingsPropertiesInformation>();

        while (reader.Read())
        {
            var item = new DeviceSettingsPropertiesInformation();
            item.DeviceId = reader.GetString(reader.GetOrdinal("device_id"));
            item.ModelName = reader.GetStringNullable("model_name");
            item.BaseModelName = reader.GetStringNullable("base_model_name");
            item.FaxFirmware1 = reader.GetStringNullable("fax_firmware_port1");
            item.FaxFirmware2 = reader.GetStringNullable("fax_firmware_port2");
            item.ColorFirmware1 = reader.GetStringNullable("color1_firmware");
            item.ColorFirmware2 = reader.GetStringNullable("color2_firmware");
            // These three flags fall back to false when the nullable read yields null, so a
            // missing value is treated the same as an explicit false.
            item.IsScanExtensionActivated = reader.GetBooleanNullable("is_scan_extension_activated")??false;
            item.IsPdfSearchable = reader.GetBooleanNullable("is_pdf_searchable") ?? false;
            item.IsWifiConnected = reader.GetBooleanNullable("is_wifi_connected") ?? false;
            items.Add(item);
        }

        return items;
    }

    /// <summary>
    /// Every row overwrites value, so if several rows come back the last one wins; with no rows the
    /// result stays null.
    /// </summary>
    internal static bool? ReadEnabled(IDataReader reader)
    {
        bool? value = null;

        while (reader.Read())
        {
            value = reader.GetBooleanNullable("enabled");
        }

        return value;
    }

    internal static IEnumerable<MessageBoardItem> ReadMessageBoardItems(IDataReader reader)
    {
        var result = new List<MessageBoardItem>();
        while (reader.Read())
        {
          var item = new MessageBoardItem();
          item.Id = reader.GetInt32(reader.GetOrdinal("id"));
          item.Body = reader.GetStringNullable("body");
          item.Title = reader.GetStringNullable("title");
          item.Priority = reader.GetInt32(reader.GetOrdinal("priority"));
          item.PriorityShow = reader.GetBoolean(reader.GetOrdinal("priority_show"));
          item.LastUpdate = reader.GetDateTime(reader.GetOrdinal("last_update"));
          item.MessageType = reader.GetEnum<MessageType>("message_type");
          item.DeviceToShow = reader.GetEnum<DeviceToShow>("device_to_show");
          item.PlaceToShow = reader.GetEnum<PlaceToShow>("place_to_show");

          result.Add(item);
        }

        return result;
    }

    /// <summary>
    /// SendTime is filled from the insert_date column. Title is read with plain GetString, so it is
    /// expected to be non-null, unlike body.
    /// </summary>
    internal static List<MessageBoardHistoryItem> ReadMessageBoardHistory(IDataReader reader)
    {
      var result = new List<MessageBoardHistoryItem>();
      while (reader.Read())
      {
        var item = new MessageBoardHistoryItem();
        item.Id = reader.GetInt32(reader.GetOrdinal("id"));
        item.Title = reader.GetString(reader.GetOrdinal("title"));
        item.Body = reader.GetStringNullable("body");
        item.SendTime = reader.GetDateTime(reader.GetOrdinal("insert_date"));
        
        result.Add(item);
      }

      return result;
    }

    /// <summary>
    /// Same mapping as ReadMessageBoardItems except that last_update is never read, so LastUpdate
    /// keeps whatever MessageBoardItem starts with; it suits queries that do not select that
    /// column.
    /// </summary>
    internal static IEnumerable<MessageBoardItem> ReadMessageBoardItemsBasic(IDataReader reader)
    {
      var result = new List<MessageBoardItem>();
      while (reader.Read())
      {
        var item = new MessageBoardItem();
        item.Id = reader.GetInt32(reader.GetOrdinal("id"));
        item.Body = reader.GetStringNullable("body");
        item.Title = reader.GetStringNullable("title");
        item.Priority = reader.GetInt32(reader.GetOrdinal("priority"));
        item.PriorityShow = reader.GetBoolean(reader.GetOrdinal("priority_show"));
        item.MessageType = reader.GetEnum<MessageType>("message_type");
        item.DeviceToShow = reader.GetEnum<DeviceToShow>("device_to_show");
        item.PlaceToShow = reader.GetEnum<PlaceToShow>("place_to_show");

        result.Add(item);
      }

      return result;
    }
}
