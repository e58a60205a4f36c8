/*
 * Turns rows from an IDataReader into polling models, dictionaries and single values. Most readers
 * pass a per-row mapper to CreateList, which advances the reader until it has no rows left and
 * collects one result per row. The single-value readers read at most the first row themselves.
 * Every mapper finds columns by name through GetOrdinal, so the query feeding it must return
 * exactly those column names. The reader is consumed as these methods go, so after a
 * CreateList-based method returns, no rows remain for another call on the same result set.
 */
using System.Data;
using VELRITIX.DataAccess.Data.Polling.Models;
using VELRITIX.Utility.DomainModel.Polling;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.DataAccess.DbController.Extensions;
using Newtonsoft.Json;

namespace VELRITIX.DataAccess.Data.Polling.Converter
{
    public class PollingConverter
    {
        /// <summary>
        /// Every row is mapped through CreateList before the first is taken, so extra rows are
        /// still read and converted. An empty result gives null.
        /// </summary>
        internal static DeviceActivityHistory ReadDeviceActivityHistory(IDataReader reader)
        {
            return CreateList(reader, CreateDeviceHistoricalActivityQueryModel).FirstOrDefault();
        }

        internal static IEnumerable<DeviceActivityHistory> ReadDeviceActivityHistories(
            IDataReader reader)
        {
            return CreateList(reader, CreateDeviceHistoricalActivityQueryModel);
        }

        /// <summary>
        /// Keys come from polling_category and values from interval. ToDictionary throws
        /// ArgumentException if two rows carry the same category.
        /// </summary>
        internal static Dictionary<PollingCategory, int> ReadCategoryIntervals(
           IDataReader reader)
        {
            return CreateList(reader, SetupSelectedDeviceCountListLongFromQuery)
                .ToDictionary(x => x.Key, x => x.Value);
        }

        /// <summary>
        /// Has the same shape as ReadCategoryIntervals, but keys on polling_category_id and takes
        /// high_priority_time as the value. Duplicate categories also throw.
        /// </summary>
        internal static Dictionary<PollingCategory, int> ReadCategoryIntervalsById(
           IDataReader reader)
        {
            return CreateList(reader, SetupSelectedDeviceCountListShortFromQuery)
                .ToDictionary(x => x.Key, x => x.Value);
        }

        internal static IEnumerable<(string, int)> ReadJobIntervals(
            IDataReader reader)
        {
            return CreateList(reader, (dataReader) => (
                dataReader.GetString(dataReader.GetOrdinal("job_id")),
                dataReader.GetInt32(dataReader.GetOrdinal("interval"))));
        }

        internal static List<string> ReadJobIds(IDataReader reader)
        {
            return CreateList(reader, dataReader =>
                dataReader.GetString(dataReader.GetOrdinal("job_id")));
        }

        /// <summary>
        /// Each row becomes a PollingJob through CreateDeviceId. Its JobDetails carry interval,
        /// category and priority, while ScheduleTime and DeviceIds stay at their defaults.
        /// </summary>
        internal static IEnumerable<PollingJob> ReadPollingJobs(IDataReader reader)
        {
            return CreateList(reader, CreateDeviceId);
        }

        internal static IEnumerable<string> ReadDeviceIds(IDataReader dataReader)
        {
            return CreateList(dataReader, GetDeviceId);
        }

        /// <summary>
        /// Pairs device_id with ip_address. A device id that appears in two rows makes ToDictionary
        /// throw.
        /// </summary>
        internal static Dictionary<string, string> ReadDeviceIpAddresses(IDataReader reader)
        {
            return CreateList(reader, CreateQueryModelToIPAddressDictionary)
                .ToDictionary(x => x.Key, x => x.Value);
        }

        internal static IEnumerable<PollingTask> ReadPollingTasks(IDataReader dataReader)
        {
            return CreateList(dataReader, ConvertToPollingTask);
        }

        internal static PreviousPollingTask ReadPreviousPollingTask(IDataReader dataReader)
        {
            // Only the first row is read, and an empty result yields null. The four time columns
            // go through GetDateTimeNullable, so a database null stays null. task_id, task_name
            // and status_id are read directly and need values.
            return dataReader.Read()
                ? new PreviousPollingTask
                {
                    TaskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id")),
                    TaskName = dataReader.GetString(dataReader.GetOrdinal("task_name")),
                    CreateTime = dataReader.GetDateTimeNullable("create_time"),
                    ScheduledTime = dataReader.GetDateTimeNullable("scheduled_time"),
                    StartTime = dataReader.GetDateTimeNullable("start_time"),
                    FinishTime = dataReader.GetDateTimeNullable("finish_time"),
                    Status = (OBROVIK.Utility.DomainModel.TaskManager.Enum.Status)dataReader.GetInt32(dataReader.GetOrdinal("status_id"))
                }
                : null;
        }

        internal static int? ReadRowPosition(IDataReader dataReader)
        {
            // The loop body always returns, so this acts as an if: only the first row counts. Both
            // an empty result and a null row_pos give null.
            while (dataReader.Read())
            {
                var column = "row_pos";

                return dataReader.IsDBNull(dataReader.GetOrdinal(column))
                    ? null
                    : Convert.ToInt32(dataReader[column]);
            }

            return null;
        }

        internal static AccCounterPollingSetting ReadAccCounterPollingSetting(IDataReader reader)
        {
            // Starting from a default instance means an empty result, or a row with null or blank
            // JSON, returns this newly constructed setting.
            var accCounterPollingSetting = new AccCounterPollingSetting();

            while (reader.Read())
            {
                var accCounterPollingSettingJson =
                    reader.GetStringNullable("recurring_settings");

                if (!string.IsNullOrWhiteSpace(accCounterPollingSettingJson))
                {
                    accCounterPollingSetting = JsonConvert
                        .DeserializeObject<AccCounterPollingSetting>(
                            accCounterPollingSettingJson);
                }

                // Only the first row is used: break stops the loop after it whether or not its
                // JSON was present.
                break;
            }

            return accCounterPollingSetting;
        }

        /// <summary>
        /// Row mapper for ReadCategoryIntervals. The integer is cast straight to PollingCategory,
        /// so an unknown number gives an enum value with no named member.
        /// </summary>
        private static KeyValuePair<PollingCategory, int> SetupSelectedDeviceCountListLongFromQuery(IDataReader dataReader)
        {
            var val = dataReader.GetInt32(dataReader.GetOrdinal("polling_category"));
            var interval = dataReader.GetInt32(dataReader.GetOrdinal("interval"));


            return new KeyValuePair<PollingCategory, int>((PollingCategory)val, interval);
        }
        private static string GetJobId(IDataRecord dataRecord)
        {
            return dataRecord.GetString(dataRecord.GetOrdinal("job_id"));
        }
        private static string GetDeviceId(IDataRecord dataRecord)
        {
            return dataRecord.GetString(dataRecord.GetOrdinal("device_id"));
        }
        private static KeyValuePair<string, string> CreateQueryModelToIPAddressDictionary(
            IDataRecord dataRecord)
        {
            return new KeyValuePair<string, string>(
                dataRecord.GetString(dataRecord.GetOrdinal("device_id")),
                dataRecord.GetString(dataRecord.GetOrdinal("ip_address")));
        }
        /// <summary>
        /// Builds a whole PollingJob from job_id, interval, job_size, polling_category and
        /// category_priority. Both enum columns are cast from integers.
        /// </summary>
        private static PollingJob CreateDeviceId(IDataRecord dataRecord)
        {
            var jobId = GetJobId(dataRecord);

            var interval = dataRecord.GetInt32(dataRecord.GetOrdinal("interval"));
            var jobSize = dataRecord.GetInt32(dataRecord.GetOrdinal("job_size"));
            var pollingCategory =
                (PollingCategory)dataRecord.GetInt32(dataRecord.GetOrdinal("polling_category"));
            var priority = (PollingPriority)dataRecord.GetInt32(dataRecord.GetOrdinal("category_priority"));

            var pollingJob = new PollingJob
            {
                JobId = jobId,
                JobSize = jobSize,
                JobDetails = new PollingInterval
                {
                    IntervalTime = interval,
                    Category = pollingCategory,
                    Priority = priority
                }
            };

            return pollingJob;
        }

        /// <summary>
        /// Row mapper for both activity-history readers. All three columns are read without null
        /// checks.
        /// </summary>
        private static DeviceActivityHistory CreateDeviceHistoricalActivityQueryModel(IDataReader reader)
        {
            return new DeviceActivityHistory()
            {
                deviceId = reader.GetString(reader.GetOrdinal("device_id")),
                activity_rating = reader.GetInt32(reader.GetOrdinal("activity_rating")),
                damping_factor = reader.GetInt32(reader.GetOrdinal("damping_factor"))
            };
        }

        private static KeyValuePair<PollingCategory, int> SetupSelectedDeviceCountListShortFromQuery(IDataReader dataReader)
        {
            var val = dataReader.GetInt32(dataReader.GetOrdinal("polling_category_id"));
            var interval = dataReader.GetInt32(dataReader.GetOrdinal("high_priority_time"));


            return new KeyValuePair<PollingCategory, int>((PollingCategory)val, interval);
        }

        /// <summary>
        /// Unlike ReadPreviousPollingTask, this reads start_time and finish_time with GetDateTime
        /// rather than a nullable reader, so rows here need both times set.
        /// </summary>
        private static PollingTask ConvertToPollingTask(IDataReader dataReader)
        {
            return new PollingTask
            {
                TaskId = dataReader.GetInt32(dataReader.GetOrdinal("task_id")),
                TaskName = dataReader.GetString(dataReader.GetOrdinal("task_name")),
                StartTime = dataReader.GetDateTime(dataReader.GetOrdinal("start_time")),
                FinishTime = dataReader.GetDateTime(dataReader.GetOrdinal("finish_time")),
                JsonDefinition = dataReader.GetString(dataReader.GetOrdinal("taskJsonDefinition"))
            };
        }

        /// <summary>
        /// Calls Read until it returns false and hands the reader itself to convert for each row,
        /// so the mapper must copy values out rather than keep the reader. An empty result gives an
        /// empty list, never null.
        /// </summary>
        private static List<T> CreateList<T>(IDataReader reader,
            Func<IDataReader, T> convert)
        {
            var list = new List<T>();

            while (reader.Read())
            {
                var model = convert(reader);
                list.Add(model);
            }

            return list;
        }
    }
}
