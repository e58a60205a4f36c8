/*
 * Builds the parameter arrays that SCEP queries bind, each holding the named values one query text
 * expects, created through the supplied database controller. Methods that take a list of ids pass
 * it to the base class list helper. They also pass the query text and the placeholder token
 * "@deviceIds" or "@scepKeys", and they get back a list-aware parameter object instead of a plain
 * array. Builders that depend on time read DateTime.UtcNow when they are called. A query then
 * compares against the instant its parameters were built, not the instant it runs.
 */
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using System;
using System.Data;

namespace VELRITIX.DataAccess.Data.Scep.Helpers
{
	internal class ScepDbParamsHelper : BaseDbParamsHelper
	{
        internal static IDbDataParameter[] CreateDeviceIdParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        internal static IDbDataParameterForList CreateEnrollDevicesParams(IDbController dbController, string[] deviceIds, string query)
        {
            return CreateListParams(dbController, deviceIds, "@deviceIds", query);
        }

        internal static IDbDataParameter[] CreateDateTimeUTCParams(IDbController dbController)
        {
            return new IDbDataParameter[]
           {
                dbController.CreateParameter("datetime_now_utc", DateTime.UtcNow)
           };
        }

        internal static IDbDataParameter[] CreateDeviceDatetimeUTCParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
           {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("datetime_now_utc", DateTime.UtcNow)
           };
        }

        /// <summary>
        /// Combines the device id list with one scalar, the current UTC time, so a single query can
        /// filter by device and by expiry at once; the scalar array goes in as the last argument of
        /// the list helper.
        /// </summary>
        internal static IDbDataParameterForList GetCertificateCountersParams(IDbController dbController, string[] deviceIds, string query)
        {
            var parameters = new IDbDataParameter[]
            {
                dbController.CreateParameter("datetime_now_utc", DateTime.UtcNow),
            };
            return CreateListParams(dbController, deviceIds, "@deviceIds", query, parameters);
        }

        /// <summary>
        /// This overload matches a device and a thumbprint together; the thumbprint-only overload
        /// below serves lookups that ignore the device.
        /// </summary>
        internal static IDbDataParameter[] CreateSelectCertificateParams(IDbController dbController, string deviceId, string thumbprint)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("thumbprint", thumbprint)
            };
        }

        internal static IDbDataParameter[] CreateSelectCertificateParams(IDbController dbController, string thumbprint)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("thumbprint", thumbprint)
            };
        }

        /// <summary>
        /// The previous thumbprint selects which mapping row changes and the current one is written
        /// into it, so swapping the two arguments targets a different row or none.
        /// </summary>
        internal static IDbDataParameter[] CreateUpdateMappingParams(IDbController dbController, string deviceId,string previousThumbprint, string currentThumbprint)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("previousThumbprint",previousThumbprint),
                dbController.CreateParameter("currentThumbprint", currentThumbprint)
            };
        }
        /// <summary>
        /// Binds one certificate's fields under the column names of the insert statement; the value
        /// bound as password_hash is taken from the Password property as it stands.
        /// </summary>
        internal static IDbDataParameter[] CreateInsertCertificateParams(IDbController dbController, SCEPCertificate certificate)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("thumbprint", certificate.Thumbprint),
                dbController.CreateParameter("serial_number", certificate.SerialNumber),
                dbController.CreateParameter("subject", certificate.Subject),
                dbController.CreateParameter("expiration_date", certificate.ExpirationDate),
                dbController.CreateParameter("content", certificate.Content),
                dbController.CreateParameter("password_hash", certificate.Password)
            };
        }
        internal static IDbDataParameter[] CreateInsertChallengePassParams(IDbController dbController,string password, string id)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("encr_password", password),
                dbController.CreateParameter("collection_id", id)
            };
        }
        /// <summary>
        /// Prepares the call that pops one stored password. collection_id goes in, and
        /// encr_password is an output parameter. Its size of 128 and its string type match the
        /// VARCHAR(128) table variable that the query selects from, and the popped text is read
        /// back from this parameter after execution.
        /// </summary>
        internal static IDbDataParameter[] CreateChallengePassIdParams(IDbController dbController, string id)
        {
            var encParam = dbController.CreateParameter("encr_password", string.Empty);
            encParam.Direction = ParameterDirection.Output;
            encParam.Size = 128;
            encParam.DbType = DbType.String;
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("collection_id", id),
                encParam
            };
        }
        internal static IDbDataParameterForList CreateScepConfigurationParams(IDbController dbController, string query)
        {
            var scepKeysList = new string[]
            {
                "scepCaChain",
                "scepShadowCaChain",
                "scepSettings"
            };
            return CreateListParams(dbController, scepKeysList, "@scepKeys", query);
        }

        /// <summary>
        /// Supplies one polling job row; the insert it feeds has no column list, so the table's
        /// column order decides where each named value lands.
        /// </summary>
        internal static IDbDataParameter[] InsertNewPollingJobsParam(IDbController dbController, string jobId, int interval)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("jobId", jobId),
                dbController.CreateParameter("interval", interval)
            };
        }

		public ScepDbParamsHelper()
		{

		}
	}
}
