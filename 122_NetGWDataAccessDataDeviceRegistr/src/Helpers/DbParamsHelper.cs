/*
 * Builds the parameter arrays for the device registration SQL, one builder per statement shape.
 * Each builder creates its parameters through the supplied IDbController, with names matching the
 * @ placeholders in DeviceRegistrationQueries. Timestamps come from DateTime.UtcNow when a builder
 * runs, so that moment is what gets stored or compared.
 */
using OBROVIK.DataAccess.DbController.Common;
using OBROVIK.DataAccess.DbController.Controller;
using OBROVIK.DataAccess.DbController.Models;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using NetGW.Utility.DomainModel.DeviceRegistration;
using NetGW.Utility.DomainModel.DeviceRegistration.Enums;
using System;
using System.Data;

namespace NetGW.DataAccess.Data.DeviceRegistration.Helpers
{
    /// <summary>
    /// Adds the registration-specific builders to BaseDbParamsHelper, whose CreateListParams
    /// handles the list placeholder.
    /// </summary>
    public class DbParamsHelper : BaseDbParamsHelper
    {
        internal static IDbDataParameter[] CreateDeviceIdParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId)
            };
        }

        /// <summary>
        /// Reads both token properties, so a null authenticationTokens throws before any parameter
        /// is returned. The three names match UpdateAuthenticationTokens.
        /// </summary>
        internal static IDbDataParameter[] CreateAuthenticationTokensParams(IDbController dbController, string deviceId, AuthenticationTokens authenticationTokens)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("access_token", authenticationTokens.AccessToken),
                dbController.CreateParameter("refresh_token", authenticationTokens.RefreshToken)
            };
        }

        /// <summary>
        /// The registration date is taken from the UTC clock here, not from the result.
        /// registered_to_dordalix is true only for RegistrationResult.Ok, so any other result stores it
        /// as not registered.
        /// </summary>
        internal static IDbDataParameter[] CreateDeviceRegistrationParams(IDbController dbController, DeviceRegistrationResult registrationResult)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", registrationResult.DeviceId),
                dbController.CreateParameter("registration_date", DateTime.UtcNow),
                dbController.CreateParameter("registered_to_dordalix", registrationResult.Result == RegistrationResult.Ok),
                dbController.CreateParameter("group_name", registrationResult.GroupName)
            };
        }

        internal static IDbDataParameterForList GetDeviceIdsParameters(IDbController dbController, string[] deviceIds, string query)
        {
            return CreateListParams(dbController, deviceIds, "@deviceIds", query);
        }

        /// <summary>
        /// The bound is 30 minutes before now. An attempt marked at 10:00 UTC still counts as under
        /// registration when the query runs at 10:29, but not at 10:31.
        /// </summary>
        internal static IDbDataParameter[] CreateValidRegistrationTimeBoundParams(IDbController dbController)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("registration_time_valid_bound", DateTime.UtcNow.AddMinutes(-30))
            };
        }

        /// <summary>
        /// Uses UTC like the bound above, so the stored mark and the bound compare on the same
        /// clock.
        /// </summary>
        internal static IDbDataParameter[] CreateMarkDeviceUnderRegistrationParams(IDbController dbController, string deviceId)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("registration_attempt_started_at", DateTime.UtcNow)
            };
        }

        /// <summary>
        /// Passes the nullable OperationStatusInfo straight through as the registration_error value
        /// for UpdateDeviceRegistrationError.
        /// </summary>
        internal static IDbDataParameter[] DeviceRegistrationError(IDbController dbController, string deviceId, OperationStatusInfo? operationStatus)
        {
            return new IDbDataParameter[]
            {
                dbController.CreateParameter("device_id", deviceId),
                dbController.CreateParameter("registration_error", operationStatus)
            };
        }
    }
}
