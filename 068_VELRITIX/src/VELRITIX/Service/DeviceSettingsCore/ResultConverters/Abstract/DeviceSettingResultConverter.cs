/*
 * Translates a device controller outcome into a pair of property id and OperationStatusInfo. The
 * outcome is a success flag and an error message, tagged with that property id. The message table
 * is filled in the constructor and is protected, so derived converter constructors add their own
 * entries after these. The object and ResultEventArgs overloads both unwrap to the three-argument
 * Convert. It tries an exact message key first, then the first key found inside the message, and
 * otherwise falls back to InvalidValue.
 */
using System;
using System.Collections.Generic;
using System.IO;
using VELRITIX.AccessDevice.DeviceController;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Service.DeviceSettingsCore.ResultConverters.Abstract
{
    public class DeviceSettingResultConverter
    {
        /// <summary>
        /// Keys use the default case-sensitive string comparer, and Add throws on a repeated key,
        /// so a derived constructor cannot reuse any key added here; two spellings both map to
        /// NoResponse.
        /// </summary>
        protected readonly Dictionary<string, OperationStatusInfo> Map = new Dictionary<string, OperationStatusInfo>();

        public DeviceSettingResultConverter()
        {
            Map.Clear();

            Map.Add("timeoutError", OperationStatusInfo.DeviceTimeout);
            Map.Add("UNEXPECTED_RESPONSE", OperationStatusInfo.InvalidValue);
            Map.Add("NO_RESPONSE", OperationStatusInfo.NoResponse);
            Map.Add("No response", OperationStatusInfo.NoResponse);
            Map.Add("Connection error", OperationStatusInfo.ConnectionError);
            Map.Add("Communication error", OperationStatusInfo.CommunicationErr);
            Map.Add("Invalid parameter", OperationStatusInfo.InvalidParameter);
            Map.Add("Not supported", OperationStatusInfo.NotSupported);
            Map.Add("READ_ONLY", OperationStatusInfo.DeviceReadOnly);
            Map.Add("Skipped by constrain", OperationStatusInfo.SkippedByConstraint);
            Map.Add("Cannot get operator name.", OperationStatusInfo.NotSupported);
            Map.Add("Authentication failed", OperationStatusInfo.AuthenticationFailed);
            Map.Add("Cannot create operator", OperationStatusInfo.NotSupported);
            Map.Add("CAPABILITY_ERROR", OperationStatusInfo.CapabilityError);
            Map.Add("sslError", OperationStatusInfo.SslNegotiationFailed);
        }

        public KeyValuePair<int?, OperationStatusInfo> Convert(object result)
        {
            if (result is ResultEventArgs resultEventArgs)
            {
                return Convert(resultEventArgs);
            }
            // Anything that is not a ResultEventArgs, null included, throws InvalidDataException
            // instead of producing a status.
            throw new InvalidDataException("DeviceController response result is null");
        }

        public KeyValuePair<int?, OperationStatusInfo> Convert(ResultEventArgs result)
        {
            return Convert(result.ProperyID, result.Result, result.Reason);
        }

        /// <summary>
        /// A true result always maps to NoError (the success its callers read), whatever the
        /// message says.
        /// </summary>
        public KeyValuePair<int?, OperationStatusInfo> Convert(int? propertyId, bool result, string errorMessage)
        {
            if (result)
            {
                return new KeyValuePair<int?, OperationStatusInfo>(propertyId, OperationStatusInfo.NoError);
            }

            // A failure that carries no message is reported as InvalidValue.
            if (errorMessage == null)
            {
                return new KeyValuePair<int?, OperationStatusInfo>(propertyId, OperationStatusInfo.InvalidValue);
            }

            if (Map.ContainsKey(errorMessage))
            {
                return new KeyValuePair<int?, OperationStatusInfo>(propertyId, Map[errorMessage]);
            }
            else
            {
                // Substring fallback: "Request failed: timeoutError" has no exact key but contains
                // "timeoutError", so it gives DeviceTimeout; a message containing several keys
                // gets whichever matching key the dictionary enumerates first.
                foreach (var error in Map)
                {
                    if (errorMessage.Contains(error.Key))
                    {
                        return new KeyValuePair<int?, OperationStatusInfo>(propertyId, error.Value);
                    }
                }
            }

            // A failure whose message matches no key, exactly or as a substring, defaults to
            // InvalidValue; an empty message ends here too.
            return new KeyValuePair<int?, OperationStatusInfo>(propertyId, OperationStatusInfo.InvalidValue);
        }
    }
}
