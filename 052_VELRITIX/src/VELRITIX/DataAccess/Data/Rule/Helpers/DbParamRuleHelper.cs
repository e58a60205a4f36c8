/*
 * Builds the parameter sets for the rule SQL through IDbController.CreateParameter. The names
 * given here must equal the @-placeholders in MsSqlQueryProvider, or the statements will not bind.
 * Most builders cast TrackedProperty and TrackedDeviceAlert values to int first. BuildInClauseSql
 * takes a different route for IN lists such as @viewIds: one parameter cannot expand into several
 * values, so it splices literal values into the SQL text instead.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;

using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.Utility.DomainModel.RuleManager.PropertyTracking;
using VELRITIX.Utility.DomainModel.RuleManager.PropertyTracking;
using OBROVIK.Utility.DomainModel.TaskManager.Util;

namespace VELRITIX.DataAccess.Data.Rule.Helpers
{
    public class DbParamRuleHelper
    {
        #region private methods

        /// <summary>
        /// Returns one eventTypeId parameter in an array, for callers that take an array.
        /// </summary>
        internal static IDbDataParameter[] CreateEventTypeParams(IDbController dbController, int eventTypeId)
        {
            return new IDbDataParameter[] {
                dbController.CreateParameter("eventTypeId", eventTypeId)
            };
        }


        internal static IDbDataParameter[] CreateDevicePropertyParams(IDbController dbController,
            int devicePropertyId)
        {
            return new IDbDataParameter[] {
                dbController.CreateParameter("devicePropertyId", devicePropertyId)
            };
        }

        internal static List<IDbDataParameter> CreateDeviceAndPropertyParams(IDbController dbController, int deviceProperty,
            string deviceId)
        {
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("deviceId",deviceId),
                dbController.CreateParameter("deviceProperty",deviceProperty)
            };
        }


        /// <summary>
        /// eventTime is in milliseconds and is turned into a DateTime by
        /// DateTimeUtil.MilliSecToDateTime. The four names match the VALUES list of
        /// AddEventTracking.
        /// </summary>
        internal static List<IDbDataParameter> CreateEventTrackingParams(IDbController dbController,
            TrackedProperty deviceProperty, string deviceId, string values, long eventTime)
        {
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("deviceId",deviceId),
                dbController.CreateParameter("values",values),
                dbController.CreateParameter("devicePropertyId",(int)deviceProperty),
                dbController.CreateParameter("eventDate",DateTimeUtil.MilliSecToDateTime(eventTime))
            };
        }

        /// <summary>
        /// Matches UpdateEventOccurence. counter is written as the new count, not added to the old
        /// one.
        /// </summary>
        internal static List<IDbDataParameter> CreateOccurenceUpdateParams(IDbController dbController,
        int taskId, string deviceId, int counter)
        {
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("taskId",taskId),
                dbController.CreateParameter("deviceId",deviceId),
                dbController.CreateParameter("counter",counter)
            };
        }

        /// <summary>
        /// Binds the two values of the CreateAlertDetails insert. eventTrackId is typically the id
        /// returned by AddEventTracking.
        /// </summary>
        internal static List<IDbDataParameter> CreateAlertDetailsParams(IDbController dbController, int eventTrackId, int alertFlag)
        {
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("eventTrackId",eventTrackId),
                dbController.CreateParameter("alertFlag",alertFlag)
            };
        }

        internal static List<IDbDataParameter> CreateEventLookupParams(IDbController dbController, TrackedProperty deviceProperty, string deviceId, int eventTrackId)
        {
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("devicePropertyId",(int)deviceProperty),
                dbController.CreateParameter("eventTrackId",eventTrackId),
                dbController.CreateParameter("deviceId",deviceId)
            };
        }

        /// <summary>
        /// The type check is made on the runtime array type. For int[] {4,7} the loop builds
        /// ",4,7", and Substring(1, Length-1) drops the leading comma to give "4,7". For string[]
        /// {"a","b'c"} it builds "'a','b''c',", doubling embedded quotes, and the trailing comma is
        /// cut off. An empty array leaves the text empty, and either Substring call then throws
        /// ArgumentOutOfRangeException. Every occurrence of collection in query is replaced.
        /// </summary>
        internal static string BuildInClauseSql<T>(string query, string collection, T[] values)
        {
            // Type of the object array
            Type objectType = values.GetType();

            // We accept only integer and string as parameter
            if (objectType != typeof(int[]) && objectType != typeof(string[]))
            {
                throw new NotSupportedException("This object array type is not supported");
            }

            // Stringify the array
            string stringValues = string.Empty;

            foreach (object objVal in values)
            {
                // Ints get a comma before each value, while strings get quotes and a comma after,
                // which is why the trim below differs by type.
                stringValues = objectType == typeof(int[]) ?
                    stringValues + "," + objVal :
                    stringValues + "'" + Convert.ToString(objVal)?.Replace("'", "''") + "',";
            }

            // Remove the extra , character from the string
            stringValues = objectType == typeof(int[]) ?
                stringValues.Substring(1, stringValues.Length - 1) :
                stringValues.Substring(0, stringValues.Length - 1);

            // Replace the collection placeholder with the values
            query = query.Replace(collection, stringValues);

            return query;
        }


        /// <summary>
        /// now and pass become invariant strings on a 12-hour clock with an AM/PM marker, so
        /// 14:05:09 is written as 02:05:09 PM. They bound the BETWEEN range in
        /// GetTimeWhenAlertHappened. Unlike the other builders, alert is passed without an int
        /// cast.
        /// </summary>
        internal static List<IDbDataParameter> CreateTaskWindowParams(IDbController dbController,
            int taskId,
            string deviceId,
            DateTime now,
            DateTime pass,
            TrackedDeviceAlert alert)
        {
            return new List<IDbDataParameter>
            {
                dbController.CreateParameter("taskId",taskId),
                dbController.CreateParameter("deviceId",deviceId),
                dbController.CreateParameter("now",now.ToString("yyyy/MM/dd hh:mm:ss tt", CultureInfo.InvariantCulture)),
                dbController.CreateParameter("pass",pass.ToString("yyyy/MM/dd hh:mm:ss tt", CultureInfo.InvariantCulture)),
                dbController.CreateParameter("alert",alert)
            };
        }

        internal static IDbDataParameter[] CreateAlertNotificationParams(IDbController dbController, TrackedDeviceAlert alert, string deviceId, int taskId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("alert",(int)alert),
                dbController.CreateParameter("deviceId",deviceId),
                dbController.CreateParameter("taskId",taskId)
            };
        }

        internal static IDbDataParameter[] CreateDeviceIdParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("deviceId",deviceId)
            };
        }

        #endregion
    }
}
