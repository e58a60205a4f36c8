/*
 * Converts data reader results about device alerts into alert models, scalar counts and single
 * timestamps. Each Read method drives the reader through its rows itself; the list-returning ones
 * fill the whole List before returning even where the declared type is IEnumerable, so the reader
 * may be closed once they return. ReadDeviceAlerts hands each row to GetDeviceAlert, while the two
 * current-alert readers map their columns inline, the counters variant adding the decoded code and
 * three page counters.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBROVIK.DataAccess.DbController.Extensions;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.Device.Alerts.Enum;

namespace VELRITIX.DataAccess.Data.Device
{
    public static class DeviceAlertConverter
    {
        /// <summary>
        /// Collects one DeviceAlert per row until the reader is exhausted.
        /// </summary>
        internal static List<DeviceAlert> ReadDeviceAlerts(IDataReader reader)
        {
            var result = new List<DeviceAlert>();
            while (reader.Read())
            {
                var deviceAlert = GetDeviceAlert(reader);
                result.Add(deviceAlert);
            }
            return result;
        }

        /// <summary>
        /// Walks every row and keeps the amount of the last one, so rows holding 3 then 7 give 7;
        /// with no rows the result stays 0.
        /// </summary>
        internal static int ReadAmount(IDataReader reader)
        {
            int result = 0;
            while (reader.Read())
            {
                result = reader.GetInt32(reader.GetOrdinal("amount"));
            }
            return result;
        }

        /// <summary>
        /// Maps the fields shared with CurrentDeviceAlertWithCounters; SubSummary is the only
        /// column here read through a nullable helper, and receive_time is read with GetDateTime so
        /// it must hold a value.
        /// </summary>
        internal static IEnumerable<CurrentDeviceAlert> ReadCurrentDeviceAlerts(IDataReader reader)
        {
            var result = new List<CurrentDeviceAlert>();
            while (reader.Read())
            {
                var deviceAlert = new CurrentDeviceAlert();
                deviceAlert.Code = reader.GetEnum<AlertCode>("code");
                deviceAlert.Description = reader.GetString(reader.GetOrdinal("description"));
                deviceAlert.Group = reader.GetEnum<AlertGroup>("group");
                deviceAlert.GroupIndex = reader.GetInt32(reader.GetOrdinal("group_index"));
                deviceAlert.Location = reader.GetInt32(reader.GetOrdinal("location"));
                deviceAlert.SeverityLevel = reader.GetEnum<AlertSeverityLevel>("severity_level");
                deviceAlert.TrainingLevel = reader.GetEnum<AlertTrainingLevel>("training_level");
                deviceAlert.ReceiveTime = reader.GetDateTime(reader.GetOrdinal("receive_time"));
                deviceAlert.SubSummary = reader.GetEnumNullable<SubSummary>("sub_summary");

                result.Add(deviceAlert);
            }
            return result;
        }

        internal static IEnumerable<CurrentDeviceAlertWithCounters> ReadCurrentDeviceAlertsWithCounters(IDataReader reader)
        {
            var result = new List<CurrentDeviceAlertWithCounters>();
            while (reader.Read())
            {
                var deviceAlert = new CurrentDeviceAlertWithCounters();
                deviceAlert.Code = reader.GetEnum<AlertCode>("code");
                deviceAlert.Description = reader.GetString(reader.GetOrdinal("description"));
                deviceAlert.Group = reader.GetEnum<AlertGroup>("group");
                deviceAlert.GroupIndex = reader.GetInt32(reader.GetOrdinal("group_index"));
                deviceAlert.Location = reader.GetInt32(reader.GetOrdinal("location"));
                deviceAlert.SeverityLevel = reader.GetEnum<AlertSeverityLevel>("severity_level");
                deviceAlert.TrainingLevel = reader.GetEnum<AlertTrainingLevel>("training_level");
                deviceAlert.ReceiveTime = reader.GetDateTime(reader.GetOrdinal("receive_time"));
                // code_decoded and the three counters are what set this reader apart from
                // ReadCurrentDeviceAlerts; the counters are read as nullable longs.
                deviceAlert.CodeDecoded = reader.GetEnum<DecodedAlert>("code_decoded");
                deviceAlert.ColorLifeCountTotal = reader.GetLongNullable("color_life_count_total");
                deviceAlert.LifeCountTotal = reader.GetLongNullable("life_count_total");
                deviceAlert.TotalTotal = reader.GetLongNullable("total_total");
                deviceAlert.SubSummary = reader.GetEnumNullable<SubSummary>("sub_summary");

                result.Add(deviceAlert);
            }
            return result;
        }

        /// <summary>
        /// Returns the receive_time of the last row, but stops at the first NULL and returns what
        /// the row before it gave: rows T1, NULL, T3 give T1, while a leading NULL or no rows at
        /// all give null.
        /// </summary>
        internal static DateTime? ReadReceiveTime(IDataReader reader)
        {
            DateTime? result = null;
            while (reader.Read())
            {
                var ordinalOfReceiveTime = reader.GetOrdinal("receive_time");
                if (reader.IsDBNull(ordinalOfReceiveTime))
                    return result;

                result = reader.GetDateTime(ordinalOfReceiveTime);
            }
            return result;
        }

        /// <summary>
        /// Same scan as ReadReceiveTime over the post_alerts_result_time column, with the same
        /// early return on the first NULL.
        /// </summary>
        internal static DateTime? ReadPostAlertsResultTime(IDataReader reader)
        {
            DateTime? result = null;
            while (reader.Read())
            {
                var ordinalOfReceiveTime = reader.GetOrdinal("post_alerts_result_time");
                if (reader.IsDBNull(ordinalOfReceiveTime))
                    return result;

                result = reader.GetDateTime(ordinalOfReceiveTime);
            }
            return result;
        }

        /// <summary>
        /// Builds one DeviceAlert from the row the reader is on, without advancing it. Several
        /// properties take columns of other names: DecodedCode from code_decoded,
        /// AlertMessageParameter from decoded_parameter and TotalPageCount from total_pages.
        /// end_time, total_pages, sys_up_time, sub_summary and decoded_parameter go through the
        /// nullable helpers, while the rest use plain getters or GetEnum.
        /// </summary>
        private static DeviceAlert GetDeviceAlert(IDataReader reader)
        {
            return new DeviceAlert
                {
                    Code = reader.GetEnum<AlertCode>("code"),
                    DecodedCode = reader.GetEnum<DecodedAlert>("code_decoded"),
                    AlertMessageParameter = reader.GetStringNullable("decoded_parameter"),

                    Description = reader.GetString(reader.GetOrdinal("description")),
                    Group = reader.GetEnum<AlertGroup>("group"),
                    GroupIndex = reader.GetInt32(reader.GetOrdinal("group_index")),

                    IsCompleted = reader.GetBoolean(reader.GetOrdinal("is_completed")),
                    Location = reader.GetInt32(reader.GetOrdinal("location")),
                    SeverityLevel = reader.GetEnum<AlertSeverityLevel>("severity_level"),
                    TrainingLevel = reader.GetEnum<AlertTrainingLevel>("training_level"),

                    ReceiveTime = reader.GetDateTime(reader.GetOrdinal("receive_time")),
                    EndTime = reader.GetDateTimeNullable("end_time"),
                    TotalPageCount = reader.GetLongNullable("total_pages"),
                    SysUpTime = reader.GetIntNullable("sys_up_time"),
                    SubSummary = reader.GetEnumNullable<SubSummary>("sub_summary")
                };
        }
    }
}
