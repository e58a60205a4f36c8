/*
 * Builds the named parameter arrays that go with the SCEP SQL strings, one static method per query
 * shape. Each method asks the given IDbController to create parameters whose names match the
 * placeholders in the query text, such as device_id for @device_id. Renaming either side breaks
 * the binding. Methods that need the current time read DateTime.UtcNow when they are called. List
 * inputs go through the inherited CreateListParams, which takes an IN placeholder and optional
 * extra parameters. The class keeps no state of its own.
 */
using VELRITIX.Utility.DomainModel.SCEPCertificates;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using System;
using System.Collections.Generic;
using System.Data;

namespace AccountQueries
{
    internal class ScepParameterBuilder : OBROVIK.DataAccess.DbController.Common.BaseDbParamsHelper
    {
        #region ScepQueriesParams  

        internal static IDbDataParameter[] CreateDeviceIdParams(IDbController sqlController, string deviceId)
        {
            IDbDataParameter deviceIdParam = sqlController.CreateParameter("device_id", deviceId);

            return new IDbDataParameter[] { deviceIdParam };
        }

        internal static IDbDataParameterForList CreateDeviceIdListParams(IDbController sqlController, string[] deviceIds, string nameOfParam)
        {
            return CreateListParams(sqlController, deviceIds, "@deviceIds", nameOfParam, (IEnumerable<IDbDataParameter>)null);
        }

        /// <summary>
        /// The timestamp is taken when this method runs, so an array kept and reused later still
        /// carries that earlier time.
        /// </summary>
        internal static IDbDataParameter[] CreateNowUtcParams(IDbController sqlController)
        {
            return new IDbDataParameter[]
            {
                sqlController.CreateParameter("datetime_now_utc", DateTime.UtcNow),
            };
        }
        internal static IDbDataParameter[] CreateDeviceIdAndNowParams(IDbController sqlController, string deviceId)
        {
            IDbDataParameter deviceIdParam = sqlController.CreateParameter("device_id", deviceId);
            IDbDataParameter dateTimeParam = sqlController.CreateParameter("datetime_now_utc", DateTime.UtcNow);

            return new IDbDataParameter[] { deviceIdParam, dateTimeParam};
        }
        internal static IDbDataParameterForList CreateDeviceIdListAndNowParams(IDbController sqlController, string[] deviceIds, string nameOfParam)
        {
            IDbDataParameter datetimeNowUtcToSchema
                = sqlController.CreateParameter("datetime_now_utc", DateTime.UtcNow);

            return CreateListParams(sqlController
                    , deviceIds
                    , "@deviceIds"
                    , nameOfParam
                    , new IDbDataParameter[] { datetimeNowUtcToSchema });
        }
        internal static IDbDataParameter[] CreateDeviceThumbprintParams(IDbController sqlController, string deviceId, string thumbprint)
        {
            IDbDataParameter deviceIdParam = sqlController.CreateParameter("device_id", deviceId);
            // nameof(thumbprint) yields "thumbprint", the @thumbprint placeholder, so renaming the
            // C# parameter would rename the SQL parameter too.
            IDbDataParameter thumbprintParam = sqlController.CreateParameter(nameof(thumbprint), thumbprint);
            
            return new IDbDataParameter[] { deviceIdParam, thumbprintParam};
        }
        internal static IDbDataParameter[] CreateThumbprintParams(IDbController sqlController, string thumbprint)
        {
            var thumbprintParam = sqlController.CreateParameter("thumbprint", thumbprint);

            return new IDbDataParameter[] { thumbprintParam };
        }
        internal static IDbDataParameter[] CreateAssignmentUpdateParams(IDbController sqlController, string deviceId
            , string previousThumbprint, string currentThumbprint)
        {
            var deviceIdParam = sqlController.CreateParameter("device_id", deviceId);
            // nameof gives "previousThumbprint" and "currentThumbprint", which
            // UpdateDeviceCertificateAssignment uses as @previousThumbprint and
            // @currentThumbprint. These C# parameter names are therefore part of the SQL binding.
            var previousThumbprintParam = sqlController.CreateParameter(nameof(previousThumbprint), previousThumbprint);
            var currentThumbprintParam = sqlController.CreateParameter(nameof(currentThumbprint), currentThumbprint);

            return new IDbDataParameter[] { deviceIdParam, previousThumbprintParam, currentThumbprintParam };
        }
        /// <summary>
        /// Creates six parameters that match the six columns and placeholders of InsertCertificate,
        /// name for name. The password_hash value is read from the Password property.
        /// </summary>
        internal static IDbDataParameter[] CreateCertificateParams(IDbController sqlController, SCEPCertificate scepCertificate)
        {
            var thumbprintParam = sqlController.CreateParameter("thumbprint", scepCertificate.Thumbprint);
            var serialNumberParam = sqlController.CreateParameter("serial_number", scepCertificate.SerialNumber);
            var subjectParam = sqlController.CreateParameter("subject", scepCertificate.Subject);
            var dateTimeParam = sqlController.CreateParameter("expiration_date", scepCertificate.ExpirationDate);
            var contentParam = sqlController.CreateParameter("content", scepCertificate.Content);
            var passwordHashParam = sqlController.CreateParameter("password_hash", scepCertificate.Password);

            return new IDbDataParameter[]
            { thumbprintParam, serialNumberParam, subjectParam, dateTimeParam, contentParam, passwordHashParam};
        }

        internal static IDbDataParameter[] CreateChallengePasswordParams(IDbController sqlController, string encryptPassword, string collectionId)
        {
            var encrPasswordParam = sqlController.CreateParameter("encr_password", encryptPassword);

            var collectionIdParam = sqlController.CreateParameter("collection_id", collectionId);

            return new IDbDataParameter[] { encrPasswordParam, collectionIdParam };
        }

        internal static IDbDataParameter[] CreateChallengePasswordOutputParams(IDbController sqlController, string collectionId)
        {
            var encrPasswordParam = sqlController.CreateParameter("encr_password", string.Empty);

            encrPasswordParam.Direction = ParameterDirection.Output;
            // Size 128 matches the VARCHAR(128) column of the table variable in
            // DequeueChallengePassword. An output string parameter needs a size to hold the
            // returned text.
            encrPasswordParam.Size = 128;
            encrPasswordParam.DbType = DbType.String;

            var collectionIdParam = sqlController.CreateParameter("collection_id", collectionId);

            return new IDbDataParameter[] { collectionIdParam, encrPasswordParam };
        }

        internal static IDbDataParameterForList CreateScepKeysParams(IDbController sqlController, string nameOfparam)
        {
            // These three configuration keys are the rows DeleteScepConfiguration removes through
            // IN (@scepKeys).
            string[] keys = { "scepCaChain", "scepShadowCaChain", "scepSettings" };

            return CreateListParams(sqlController, keys, "@scepKeys", nameOfparam, (IEnumerable<IDbDataParameter>)null);
        }

        internal static IDbDataParameter[] CreatePollingJobParams(IDbController sqlController, string jobId, int interval)
        {
            var jobIdParam= sqlController.CreateParameter("jobId", jobId);
            var intervalParam = sqlController.CreateParameter("interval", interval);

            return new IDbDataParameter[] { jobIdParam, intervalParam };
        }
        #endregion
    }
}
