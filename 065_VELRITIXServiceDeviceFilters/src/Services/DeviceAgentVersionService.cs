/*
 * Works out which device agent variant a device supports and stores the answer per device.
 * GetDeviceAgentVersion(string) returns the stored value when there is one. Otherwise it loads the
 * device's adaptor parameters, builds a controller, calls the probing overload and writes the
 * result back, so later calls skip the probe. The probing overload reads two device properties
 * through the controller and falls back to the DaModelHandler model list.
 */
using System;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Ioc;

namespace VELRITIX.Service.Device.Filters.Services
{
    public class DeviceAgentVersionService
    {
        private static readonly Lazy<ILogger<DeviceAgentVersionService>> _logger =
            IoC.Instance().GetLazy<ILogger<DeviceAgentVersionService>>();

        private static readonly Lazy<IDeviceDataAccess> _deviceDataAccessLazy = IoC.Instance().GetLazy<IDeviceDataAccess>();

        protected static IDeviceDataAccess _deviceDataAccess
        {
            get { return _deviceDataAccessLazy.Value; }
        }

        public static DeviceAgentVersionSupport GetDeviceAgentVersion(string deviceId)
        {
            var agentVersion = _deviceDataAccess.GetDeviceAgentVersion(deviceId);
            if (agentVersion.HasValue)
            {
                return agentVersion.Value;
            }

            // Reached only when no value is stored. A device without adaptor parameters raises
            // ArgumentException instead of returning a default.
            var paramsDao = _deviceDataAccess.GetDeviceAdaptorParams(deviceId);
            if (paramsDao == null)
            {
                throw new ArgumentException("Device with ID " + deviceId + " hasn't been discovered");
            }

            // The brand check ignores case, so "jalrovik" and "Jalrovik" both count.
            var isJalrovik = !string.IsNullOrWhiteSpace(paramsDao.BrandName) &&
                            paramsDao.BrandName.Equals("JALROVIK", StringComparison.OrdinalIgnoreCase);

            var result = GetDeviceAgentVersion(DeviceController.GetController(paramsDao), paramsDao.ModelName, isJalrovik);
            // The result is stored whatever it is, so NotSupported is stored too and the device is
            // not probed again.
            _deviceDataAccess.UpdateDeviceAgentVersion(deviceId, result);

            return result;
        }

        /// <summary>
        /// Checks run in this order: non-JALROVIK devices are NotSupported; a device reporting TDRS
        /// support is Tdrs or DocumentRelay; a model in the DA list is DocumentWarehouse; anything
        /// else is NotSupported.
        /// </summary>
        public static DeviceAgentVersionSupport GetDeviceAgentVersion(IDeviceController controller, string modelName,
            bool isJalrovik)
        {
            if (!isJalrovik)
            {
                return DeviceAgentVersionSupport.NotSupported;
            }

            var mfpTdrsSupport = false;
            try
            {
                // Only an integer value of exactly 1 counts as support. A missing result, a result
                // of another type or any other value gives false.
                mfpTdrsSupport = (controller.GetProperty(60148) as RequestResult)?.IntegerValue == 1;
            }
            catch (Exception e)
            {
                _logger.Value.LogError(e, "GetDeviceAgentVersion(): " + controller.IpAddress +
                                          ": Exception occurred during reading TDRS Agent supported: " + e.Message);
                // A failed read is logged and treated as no support, so the model list decides the
                // outcome.
                mfpTdrsSupport = false;
            }

            if (mfpTdrsSupport)
            {
                try
                {
                    var tdrsConnectionMode = controller.GetProperty(60018) as RequestResult;
                    // Once support has been reported, a failed read of the second property still
                    // yields Tdrs rather than falling back to the model list.
                    if (tdrsConnectionMode == null || tdrsConnectionMode.isError())
                    {
                        _logger.Value.LogError(
                            $"GetDeviceAgentVersion(): {controller.IpAddress}|{modelName}: An error occurred during reading tdrsConnectionMode: {tdrsConnectionMode?.getError()}");
                        return DeviceAgentVersionSupport.Tdrs;
                    }

                    // The value read is not examined; any error-free read of the second property
                    // gives DocumentRelay.
                    return DeviceAgentVersionSupport.DocumentRelay;
                }
                catch (Exception e)
                {
                    _logger.Value.LogError(e,
                        $"GetDeviceAgentVersion(): {controller.IpAddress}|{modelName}: Exception occurred during reading SNMP TDRS ConnectionMODE: {e.Message}");
                    return DeviceAgentVersionSupport.Tdrs;
                }
            }

            // The model list is loaded on first use here. If it cannot be read, the
            // FileLoadException passes out of this method.
            if (DaModelHandler.GetInstance().IsModelSupportsDa(modelName))
            {
                return DeviceAgentVersionSupport.DocumentWarehouse;
            }

            return DeviceAgentVersionSupport.NotSupported;
        }
    }
}
