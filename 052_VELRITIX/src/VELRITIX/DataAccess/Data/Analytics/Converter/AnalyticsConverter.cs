/*
 * Turns IDataReader rows into analytics models: storage records, processed alerts, unmerged alerts
 * and a single affinity mask. Every converter loops on Read until it returns false, so it expects
 * a reader positioned before the first row and leaves it exhausted. Values are located by column
 * name through GetOrdinal or through extension helpers for enums and nullable columns. Storage
 * records and the affinity mask share the generic ModelsFrom loop, which hands each row to a
 * per-row mapping function.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using VELRITIX.DataAccess.Data.Analytics.Model;
using VELRITIX.DataAccess.Data.Analytics.Model.Enum;
using VELRITIX.Utility.DomainModel.Analytics;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;
using VELRITIX.Utility.DomainModel.Device.Enums;
using OBROVIK.DataAccess.DbController.Extensions;
using OBROVIK.Utility.DomainModel.TaskManager.Util;

namespace VELRITIX.DataAccess.Data.Analytics.Converter
{
    internal class AnalyticsConverter
    {
        /// <summary>
        /// Maps every row with GetStorageModel. ModelsFrom already returns a list, and ToList
        /// copies it into a new one.
        /// </summary>
        internal static List<DataStorageModel> GetStorageModelList(IDataReader dataReader) =>
            ModelsFrom(dataReader, GetStorageModel).ToList();

        /// <summary>
        /// Builds the whole list before returning, despite the IEnumerable return type, so the
        /// reader is fully consumed by the time the caller sees a result. Detected-side columns use
        /// the plain typed getters, which throw if a value is DBNull. Resolved-side columns go
        /// through the nullable helpers, so a NULL there becomes null on the model.
        /// </summary>
        internal static IEnumerable<ProcessedAlertModel> ProcessedAlertModelConverter(IDataReader dataReader)
        {
            List<ProcessedAlertModel> processedModels = new List<ProcessedAlertModel>();

            while (dataReader.Read())
            {
                ProcessedAlertModel processedModel = new ProcessedAlertModel();

                processedModel.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                processedModel.Alert = dataReader.GetEnum<DecodedAlert>("decoded_alert");
                processedModel.Detected = dataReader.GetDateTime(dataReader.GetOrdinal("detected"));
                processedModel.Resolved = dataReader.GetDateTimeNullable("resolved");
                processedModel.SysUpTimeWhenDetected = dataReader.GetInt32(dataReader.GetOrdinal("sys_up_time_detected"));
                processedModel.SysUpTimeWhenResolved = dataReader.GetIntNullable("sys_up_time_resolved");
                processedModel.TotalPagesWhenDetected = dataReader.GetInt64(dataReader.GetOrdinal("total_pages_detected"));
                processedModel.TotalPagesWhenResolved = dataReader.GetLongNullable("total_pages_resolved");
                processedModel.DeviceStatusWhenDetected =
                    dataReader.GetEnum<DeviceStatus>("device_status_detected");
                processedModel.DeviceStatusWhenResolved =
                    dataReader.GetEnumNullable<DeviceStatus>("device_status_resolved");
                processedModel.PollingEntriesCount =
                    dataReader.GetInt32(dataReader.GetOrdinal("polling_entries_count"));
                processedModel.IsAdjusted = dataReader.GetBoolean(dataReader.GetOrdinal("is_adjusted"));
                processedModel.QualityRating = dataReader.GetInt32(dataReader.GetOrdinal("quality_rating"));
                processedModel.Weight = dataReader.GetInt32(dataReader.GetOrdinal("weight"));

                processedModels.Add(processedModel);
            }

            return processedModels;
        }

        /// <summary>
        /// Reads every column with a non-nullable getter or GetEnum. A NULL in any of them
        /// therefore fails the call rather than yielding a partial model.
        /// </summary>
        internal static IEnumerable<UnmergedAlertModel> UnmergedAlertModelConverter(IDataReader dataReader)
        {
            List<UnmergedAlertModel> unmergedModels = new List<UnmergedAlertModel>();

            while (dataReader.Read())
            {
                UnmergedAlertModel unmergedModel = new UnmergedAlertModel();

                unmergedModel.DeviceId = dataReader.GetString(dataReader.GetOrdinal("device_id"));
                unmergedModel.Code = dataReader.GetEnum<AlertCode>("code");
                unmergedModel.Description = dataReader.GetString(dataReader.GetOrdinal("description"));
                unmergedModel.Group = dataReader.GetEnum<AlertGroup>("group");
                unmergedModel.GroupIndex = dataReader.GetInt32(dataReader.GetOrdinal("group_index"));
                unmergedModel.Location = dataReader.GetInt32(dataReader.GetOrdinal("location"));
                unmergedModel.SeverityLevel = dataReader.GetEnum<AlertSeverityLevel>("severity_level");
                unmergedModel.TrainingLevel = dataReader.GetEnum<AlertTrainingLevel>("training_level");
                unmergedModel.ReceiveTime = dataReader.GetDateTime(dataReader.GetOrdinal("receive_time"));
                unmergedModel.TotalPages = dataReader.GetInt64(dataReader.GetOrdinal("total_pages"));
                unmergedModel.Status = dataReader.GetEnum<DeviceStatus>("device_status");
                unmergedModel.SysUpTime = dataReader.GetInt32(dataReader.GetOrdinal("sys_up_time"));
                unmergedModel.CodeDecoded = dataReader.GetEnum<DecodedAlert>("code_decoded");

                unmergedModels.Add(unmergedModel);

            }

            return unmergedModels;
        }

        /// <summary>
        /// Maps one row without advancing the reader. The data_model_type integer is cast straight
        /// to DataModelType with no range check. The mask column name must match the query result
        /// exactly as spelled here.
        /// </summary>
        private static DataStorageModel GetStorageModel(IDataReader dataReader)
        {
            return new DataStorageModel
            {
                StorageModelId =
                    dataReader.GetInt32(
                        dataReader.GetOrdinal("analytics_data_storage_id")),
                DataModelJson =
                    dataReader.GetString(
                        dataReader.GetOrdinal("data_model_json")),
                DataModelType =
                    (DataModelType)dataReader.GetInt32(
                        dataReader.GetOrdinal("data_model_type")),
                CurrentAffinityMask = dataReader.GetInt64(dataReader.GetOrdinal("affinitiy_mask")),
                DataTimestamp = DateTimeUtil
                    .DateTimeToMilliSec(
                        dataReader.GetDateTime(
                            dataReader.GetOrdinal("create_date"))) //convert timestamp in milliseconds
            };
        }

        /// <summary>
        /// Calls convertOneRow once per row while the reader sits on that row. The callback must
        /// not call Read itself, or rows would be skipped. An empty result gives an empty list.
        /// </summary>
        private static List<T> ModelsFrom<T>(IDataReader dataReader, Func<IDataReader, T> convertOneRow)
        {
            List<T> resultModels = new List<T>();
            while (dataReader.Read())
            {
                T model = convertOneRow(dataReader);
                resultModels.Add(model);
            }

            return resultModels;
        }

        /// <summary>
        /// Reads every row but keeps only the first mask. With no rows, FirstOrDefault returns 0.
        /// </summary>
        internal static long AffinityMaskFrom(IDataReader dataReader)
        {
            return ModelsFrom(dataReader, GetAffinityMask).FirstOrDefault();
        }

        private static long GetAffinityMask(IDataReader dataReader)
        {
            return dataReader.GetInt64(dataReader.GetOrdinal("affinitiy_mask"));
        }
    }
}
