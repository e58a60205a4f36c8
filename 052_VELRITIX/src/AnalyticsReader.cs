/*
 * Turns rows from an IDataReader into analytics models: stored data models, processed alerts,
 * unmerged alerts and a single affinity mask. Each reader method calls Read() until it returns
 * false, so it consumes every remaining row of the current result set and returns a fully built
 * list rather than a lazy sequence. Stored models and the affinity mask share the generic ToList
 * loop, each with its own per-row mapping function, while the two alert readers run their own
 * loops. Columns are looked up by name on every row, so the result set must contain these exact
 * column names.
 */
using VELRITIX.DataAccess.Data.Analytics.Model;
using VELRITIX.DataAccess.Data.Analytics.Model.Enum;
using VELRITIX.Utility.DomainModel.Analytics;
using OBROVIK.Utility.DomainModel.TaskManager.Util;
using OBROVIK.DataAccess.DbController.Extensions;
using System.Data;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.Device.Enums;

internal class AnalyticsReader
{
    internal static List<DataStorageModel> ReadStorageModels(IDataReader reader)
    {
        // This first resolves to the private generic ToList below, which takes the reader and a
        // mapper; the trailing call is LINQ's ToList on the list it returns.
        return ToList(reader, GetDataStorageModel).ToList();
    }

    internal static IEnumerable<ProcessedAlertModel> ReadProcessedAlerts(IDataReader reader)
    {
        var result = new List<ProcessedAlertModel>();

        while (reader.Read())
        {
            // The standard IDataReader getters used for the detected-side columns fail on a NULL
            // value, so those columns must be filled; the resolved-side columns are read through
            // the Nullable helpers and may be empty.
            var model = new ProcessedAlertModel
            {
                DeviceId = reader.GetString(reader.GetOrdinal("device_id")),
                Alert = reader.GetEnum<DecodedAlert>("decoded_alert"),
                Detected = reader.GetDateTime(reader.GetOrdinal("detected")),
                Resolved = reader.GetDateTimeNullable("resolved"),
                SysUpTimeWhenDetected = reader.GetInt32(reader.GetOrdinal("sys_up_time_detected")),
                SysUpTimeWhenResolved = reader.GetIntNullable("sys_up_time_resolved"),
                TotalPagesWhenDetected = reader.GetInt64(reader.GetOrdinal("total_pages_detected")),
                TotalPagesWhenResolved = reader.GetLongNullable("total_pages_resolved"),
                DeviceStatusWhenDetected = reader.GetEnum<DeviceStatus>("device_status_detected"),
                DeviceStatusWhenResolved = reader.GetEnumNullable<DeviceStatus>("device_status_resolved"),
                PollingEntriesCount = reader.GetInt32(reader.GetOrdinal("polling_entries_count")),
                IsAdjusted = reader.GetBoolean(reader.GetOrdinal("is_adjusted")),
                QualityRating = reader.GetInt32(reader.GetOrdinal("quality_rating")),
                Weight = reader.GetInt32(reader.GetOrdinal("weight")),
            };
            result.Add(model);
        }

        return result;
    }

    internal static IEnumerable<UnmergedAlertModel> ReadUnmergedAlerts(IDataReader reader)
    {
        var result = new List<UnmergedAlertModel>();

        while (reader.Read())
        {
            // Every column here is read with a non-nullable getter, so a NULL in any of them
            // throws and the method returns no list at all.
            var model = new UnmergedAlertModel
            {
                DeviceId = reader.GetString(reader.GetOrdinal("device_id")),
                Code = reader.GetEnum<AlertCode>("code"),
                Description = reader.GetString(reader.GetOrdinal("description")),
                Group = reader.GetEnum<AlertGroup>("group"),
                GroupIndex = reader.GetInt32(reader.GetOrdinal("group_index")),
                Location = reader.GetInt32(reader.GetOrdinal("location")),
                SeverityLevel = reader.GetEnum<AlertSeverityLevel>("severity_level"),
                TrainingLevel = reader.GetEnum<AlertTrainingLevel>("training_level"),
                ReceiveTime = reader.GetDateTime(reader.GetOrdinal("receive_time")),
                TotalPages = reader.GetInt64(reader.GetOrdinal("total_pages")),
                Status = reader.GetEnum<DeviceStatus>("device_status"),
                SysUpTime = reader.GetInt32(reader.GetOrdinal("sys_up_time")),
                CodeDecoded = reader.GetEnum<DecodedAlert>("code_decoded"),
            };
            result.Add(model);
        }

        return result;
    }

    private static DataStorageModel GetDataStorageModel(IDataReader reader)
    {
        var model = new DataStorageModel
        {
            StorageModelId = reader.GetInt32(reader.GetOrdinal("analytics_data_storage_id")),
            DataModelJson = reader.GetString(reader.GetOrdinal("data_model_json")),
            DataModelType = (DataModelType)reader.GetInt32(reader.GetOrdinal("data_model_type")),
            CurrentAffinityMask = reader.GetInt64(reader.GetOrdinal("affinitiy_mask")),
            DataTimestamp = DateTimeUtil.DateTimeToMilliSec(reader.GetDateTime(reader.GetOrdinal("create_date")))
        };

        return model;
    }

    /// <summary>
    /// Calls modelMap once per row while Read() returns true and keeps the results in row order;
    /// the mapper must only read the current row, because calling Read itself would skip rows.
    /// </summary>
    private static List<TResult> ToList<TResult>(IDataReader reader, Func<IDataReader, TResult> modelMap)
    {
        var result = new List<TResult>();

        while (reader.Read())
        {
            var model = modelMap(reader);
            result.Add(model);
        }

        return result;
    }

    internal static long ReadFirstAffinityMask(IDataReader reader)
    {
        // Every row is mapped but only the first is kept; with no rows FirstOrDefault yields 0,
        // the same value AffinitiyMap gives for a NULL column, so callers cannot tell either case
        // from a stored zero.
        var resuilt = ToList(reader, AffinitiyMap);
        return resuilt.FirstOrDefault();
    }

    private static long AffinitiyMap(IDataReader reader)
    {
        // The ordinal is looked up once, so the NULL check and the read both use the same column.
        var ordinal = reader.GetOrdinal("affinitiy_mask");
        return reader.IsDBNull(ordinal) ? 0 : reader.GetInt64(ordinal);
    }
}
