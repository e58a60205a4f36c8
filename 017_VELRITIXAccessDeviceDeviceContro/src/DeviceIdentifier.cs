/*
 * Decides whether the device described by a DeviceAdaptorParams is still the one answering at its
 * address, and returns false on any mismatch, missing identifier or exception. When the parameters
 * mark a local device agent and the feature set is not Common, it looks for the expected serial in
 * the serial list reported for the address. Every other device is queried through an
 * IDeviceController with retried property reads. The serial read back is compared first, and only
 * when none comes back does a non-Jalrovik device fall back to comparing its MAC address.
 * IsSameDeviceAsync runs the same check on the thread pool.
 */
using System;
using System.Collections;
using System.Linq;
using OBROVIK.Utility.Common.Log;
using System.Threading;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using OBROVIK.Utility.Common.Security;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.FeatureSupport;
using OBROVIK.Utility.FeatureSupport;
using OBROVIK.Utility.Ioc;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController
{
    public class DeviceIdentifier
    {
        private static readonly ILogger<DeviceIdentifier> log = Logger.Create<DeviceIdentifier>();

        private static readonly Lazy<IFeatureStateProvider> featureProvider = IoC.Instance().GetLazy<IFeatureStateProvider>();
        /// <summary>
        /// Evaluated on every access, so each IsSameDevice call sees the provider's current feature
        /// state rather than one fixed at type initialization.
        /// </summary>
        private static FeatureSet Features => featureProvider.Value.GetFeatureState().FeatureSet;

        private static readonly Lazy<IDeviceControllerFactory> deviceControllerFactory = IoC.Instance().GetLazy<IDeviceControllerFactory>();
        private static IDeviceControllerFactory DeviceControllerFactory => deviceControllerFactory.Value;

        private const string SerialCorruptedValueJalrovik = "JALROVIK";
        private const string JalrovikObjectIdPen = "JALROVIK";
        private const string GenericBrandName = "GENERIC";
        private const int GetPropertyRetryCountDefault = 2;
        private const int GetPropertyRetrySleepMsDefault = 100;

        public static bool IsSameDevice(DeviceAdaptorParams deviceAdaptorParams, IDeviceController controller = null)
        {
            var ipAddress = deviceAdaptorParams.IpAddress;
            var serialNumber = deviceAdaptorParams.SerialNumber;
            var macAddress = deviceAdaptorParams.MacAddress;
            var modelName = deviceAdaptorParams.ModelName;
            var baseModelName = deviceAdaptorParams.BaseModelName;

            var isJalrovik = IsJalrovik(deviceAdaptorParams.BrandName);

            try
            {
                if (deviceAdaptorParams.IsLocalDeviceAgent
                    && Features != FeatureSet.Common)
                {
                    // The task is waited on synchronously, and a fault surfaces as an exception
                    // that the catch below turns into false.
                    var getDevicesSerialNumbersTask = UsbDeviceController.GetDevicesSerialNumbers(deviceAdaptorParams.IpAddress);
                    getDevicesSerialNumbersTask.Wait();
                    // Reported serials are trimmed and compared ignoring case, but the expected
                    // serial is not trimmed, so stray whitespace in it makes the match fail.
                    return getDevicesSerialNumbersTask.Result.Any(x => string.Equals(x.Trim(), serialNumber, StringComparison.OrdinalIgnoreCase));
                }

                // A supplied controller is reused as is; otherwise one is obtained for these
                // parameters.
                if (controller == null)
                    controller = DeviceController.GetController(deviceAdaptorParams);

                var properties = new Hashtable();
                var adaptorParams = new AdaptorParams(deviceAdaptorParams);
                // The configured SNMP settings can only raise these floors. A configured retry of
                // 1 becomes 3, and a timeout of 5000 becomes 15000 while 20000 stays 20000.
                properties["snmp-retry"] = Math.Max(3, adaptorParams.AdaptorSnmpParams.Retry);
                properties["snmp-timeout"] = Math.Max(15000, adaptorParams.AdaptorSnmpParams.Timeout);

                // With the defaults this makes at most two reads, with a 100 ms pause after each
                // failed one.
                var readSerial = GetCorruptedValueSafe(controller, 5012, properties,
                                                       GetPropertyRetryCountDefault, GetPropertyRetrySleepMsDefault);
                // Only a non-blank serial is compared. A blank or missing one drops to the
                // fallback below instead of counting as a mismatch.
                if (!string.IsNullOrWhiteSpace(readSerial))
                {
                    if (!string.Equals(readSerial.Trim(), serialNumber, StringComparison.OrdinalIgnoreCase))
                    {
                        log.LogError($"IsSameDevice [{ipAddress}|{LogProtector.Hash(serialNumber)}|{macAddress}|{modelName}|{baseModelName}] Another device was identified - SN: {LogProtector.Hash(readSerial)}");
                        return false;
                    }
                }
                else
                {
                    // Jalrovik brands get no MAC fallback, so a missing serial always means a
                    // different device.
                    if (isJalrovik)
                    {
                        log.LogError($"IsSameDevice [{ipAddress}|{LogProtector.Hash(serialNumber)}|{macAddress}|{modelName}|{baseModelName}] Jalrovik devices must always return a serial number.");
                        return false;
                    }

                    if (!string.IsNullOrWhiteSpace(macAddress))
                    {
                        // A failed read becomes an empty string, which can never equal the
                        // non-blank expected MAC, so it ends as a mismatch.
                        var readMac = GetCorruptedValueSafe(controller, 5016, properties,
                                                            GetPropertyRetryCountDefault, GetPropertyRetrySleepMsDefault) ??
                                      string.Empty;
                        if (!string.Equals(readMac.Trim(), macAddress, StringComparison.OrdinalIgnoreCase))
                        {
                            log.LogError($"IsSameDevice [{ipAddress}|{LogProtector.Hash(serialNumber)}|{macAddress}|{modelName}|{baseModelName}] Another device was identified - MAC: {readMac}");
                            return false;
                        }
                    }
                    else
                    {
                        log.LogError($"IsSameDevice [{ipAddress}|{LogProtector.Hash(serialNumber)}|{macAddress}|{modelName}|{baseModelName}] Obtained an empty serial number for the device with an empty MAC address.");
                        return false;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception, including one thrown while obtaining the controller, is reported
                // as a different device.
                log.LogError(e, $"IsSameDevice [{ipAddress}|{LogProtector.Hash(serialNumber)}|{macAddress}|{modelName}|{baseModelName}] exception occured.");
                return false;
            }

            return true;
        }

        /// <summary>
        /// Returns the first non-empty string value from a successful read of the given property,
        /// or null once every attempt has failed. A result that is not a RequestResult, is an
        /// error, or carries an empty string counts as a failed attempt. A retry count of zero or
        /// less still makes one attempt.
        /// </summary>
        private static string GetCorruptedValueSafe(IDeviceController c, int oid, Hashtable properties, int retryCount, int retrySleepMs)
        {
            if (retryCount <= 0) retryCount = 1;
            for (var i = 0; i < retryCount; i++)
            {
                if (c.GetProperty(oid, properties) is RequestResult result
                && !result.isError()
                && !string.IsNullOrEmpty(result.StringValue))
                {
                    return result.StringValue;
                }
                // The pause also follows the last failed attempt, so two failures with the
                // defaults sleep 200 ms before null is returned.
                Thread.Sleep(retrySleepMs);
            }
            return null;
        }

        /// <summary>
        /// <see cref="IsSameDevice"/> run off the calling thread.
        /// </summary>
        public static Task<bool> IsSameDeviceAsync(DeviceAdaptorParams deviceAdaptorParams, IDeviceController controller = null)
        {
            // The controller, if given, is used from the pool thread while the caller continues.
            return Task.Run(() => IsSameDevice(deviceAdaptorParams, controller));
        }

        /// <summary>
        /// Null or whitespace brands are never Jalrovik. Uppercasing makes the match
        /// case-insensitive.
        /// </summary>
        public static bool IsJalrovik(string brandName) => !string.IsNullOrWhiteSpace(brandName) && brandName.ToUpper().Equals(JalrovikObjectIdPen);
    }
}
