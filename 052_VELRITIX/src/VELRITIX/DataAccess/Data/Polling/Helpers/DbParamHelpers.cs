/*
 * Builds the parameter arrays and command-text substitutions that polling queries use. Most
 * methods wrap values with IDbController.CreateParameter under fixed names that the SQL must
 * match. The Replace methods instead splice values straight into the command text at the
 * placeholders @categoryIds, @historicalEntries and @jobIds, so lists and numbers arrive as
 * literals. The device-id list parameter goes through the inherited CreateListParams.
 */
using VELRITIX.Utility.DomainModel.Polling;
using VELRITIX.Utility.DomainModel.Polling.Enum;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using Newtonsoft.Json;
using System.Data;
using System.Text;

namespace VELRITIX.DataAccess.Data.Polling.Helpers
{
    public class DbParamHelpers : BaseDbParamsHelper
    {
        internal static IDbDataParameter[] CreateDeviceIdParams(IDbController dbController,
            string deviceId)
        {
            return new[]
            {
                dbController.CreateParameter("DeviceId", deviceId)
            };
        }

        internal static IDbDataParameter[] CreateDeviceActivityParams(
            IDbController dbController,
            string deviceId,
            int damingFactor,
            int activityRating)
        {
            return new[]
            {
                dbController.CreateParameter("DeviceId", deviceId),
                dbController.CreateParameter("DampingFactor", damingFactor),
                dbController.CreateParameter("ActivityRating",activityRating)
            };
        }

        internal static IDbDataParameter[] CreateAccCounterParams(
            IDbController dbController,
            int? deviceAlert,
            int? counters,
            int? tonerLevel,
            int? deviceInformation,
            int? deviceCertificate,
            int? usbDeviceInfo,
            AccCounterPollingSetting accCounterPollingSetting)
        {
            // The whole settings object is stored as one JSON string. ReadAccCounterPollingSetting
            // deserializes JSON back with the same library.
            var jsonResult = JsonConvert.SerializeObject(accCounterPollingSetting);

            // The interval arguments are nullable, so a caller can pass null for any of them.
            // accountCounterInterval is always 15 whatever the arguments.
            return new[]
            {
                dbController.CreateParameter("deviceAlertsInterval", deviceAlert),
                dbController.CreateParameter("countersInterval", counters),
                dbController.CreateParameter("tonerLevelInterval", tonerLevel),
                dbController.CreateParameter("deviceInformationInterval", deviceInformation),
                dbController.CreateParameter("deviceCertificateInterval", deviceCertificate),
                dbController.CreateParameter("usbDeviceInfoInterval", usbDeviceInfo),
                dbController.CreateParameter("accountCounterInterval", 15),
                dbController.CreateParameter("json", jsonResult)
            };
        }

        internal static IDbDataParameter[] CreatePollingJobParams(
            IDbController dbController,
            string jobId,
            int category,
            int interval,
            IEnumerable<string> deviceIds,
            int jobSize,
            int priority)
        {
            // nameof keeps the names jobId, interval, deviceIds and jobSize in step with the
            // arguments. Device ids are joined into one comma string, so ["d1","d2"] becomes
            // "d1,d2", and an empty sequence gives an empty string.
            return new[]
            {
                dbController.CreateParameter(nameof(jobId), jobId),
                dbController.CreateParameter("pollingCategory", category),
                dbController.CreateParameter(nameof(interval), interval),
                dbController.CreateParameter(nameof(deviceIds),
                    string.Join(",", deviceIds)),
                dbController.CreateParameter(nameof(jobSize), jobSize),
                dbController.CreateParameter("categoryPriority", priority),
            };
        }

        internal static string ReplaceCategoryIds(
            string cmdText,
            PollingCategory[] categoryIds)
        {
            var builder = string.Empty;

            // Builds a list with a leading comma: categories with values 1 and 3 give ",1,3".
            foreach (var t in categoryIds)
            {
                builder = builder + "," + (int)t;
            }

            // Dropping the leading comma gives "1,3". With an empty array the string is empty and
            // Substring throws ArgumentOutOfRangeException, so at least one category is required.
            builder = builder.Substring(1, builder.Length - 1);

            return cmdText.Replace("@categoryIds", builder);
        }

        internal static IDbDataParameter[] CreateCategoryPriorityParams(
            IDbController dbController,
            PollingCategory category,
            PollingPriority priority)
        {
            // Concatenates the enum names of category and priority and appends %, giving a prefix
            // pattern for a LIKE match.
            return new[]
            {
                dbController.CreateParameter("categoryAndPriority", category.ToString() + priority.ToString() + "%")
            };
        }

        internal static string ReplaceHistoricalEntries(string cmdText,
             int historicalEntries)
        {
            // The integer is inlined as its decimal text.
            return cmdText.Replace("@historicalEntries", historicalEntries.ToString());
        }

        internal static IDbDataParameterForList CreateDeviceIdListParams(
            IDbController dbController,
            string[] deviceIds, string paramName)
        {
            // Delegates to the inherited CreateListParams with the @deviceIds placeholder and the
            // caller's parameter name.
            return CreateListParams(dbController, deviceIds, "@deviceIds", paramName);
        }

        internal static string ReplaceJobIds(string cmdText,
            List<string> validIds)
        {
            // A null or empty list returns an empty string rather than cmdText, so the caller gets
            // back no command text at all.
            if (validIds is null) return string.Empty;
            if (!validIds.Any()) return string.Empty;

            var validIdBuilder = new StringBuilder();
            // Each id is quoted and any single quotes inside it are doubled, so ["a","b'c"] gives
            // "'a','b''c',". A null id becomes ''.
            validIds.ForEach(id => validIdBuilder.Append($"'{id?.Replace("'", "''")}',"));

            // TrimEnd removes the trailing comma before the list replaces @jobIds.
            return cmdText.Replace("@jobIds", validIdBuilder.ToString().TrimEnd(','));
        }

        internal static IDbDataParameter[] CreatePagingParams(
            IDbController dbController,
            int offset,
            int batchSize)
        {
            return new[]
            {
                dbController.CreateParameter("offset", offset),
                dbController.CreateParameter("batch_size", batchSize)
            };
        }

        internal static IDbDataParameter[] CreateTaskNameParams(
            IDbController dbController,
            string taskName)
        {
            // Wrapping the name in % on both sides lets a LIKE match find it anywhere in the task
            // name.
            return new[]
            {
                dbController.CreateParameter(nameof(taskName), $"%{taskName}%")
            };
        }

        internal static IDbDataParameter[] CreatePollingPriorityParams(
            IDbController dbController,
            int pollingPriority)
        {
            return new[]
            {
                dbController.CreateParameter(nameof(pollingPriority), pollingPriority)
            };
        }
    }
}
