/*
 * Gives worker services shared device helpers. They cover lookups and status updates through
 * IDeviceDataAccess, adaptor parameter lookups, and restart or Wi-Fi Direct password reset
 * commands sent through a controller chosen by model name. The status update with out values posts
 * an event to the rule manager service when a device crosses into or out of Unreachable.
 * RestartNetwork builds on RestartDevice and then calls RestartDeviceController.CheckRestartResult
 * with the time taken before the command.
 */
using System;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.RestartDeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters.Services;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.Device.Enums;
using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.DomainModel.Event;
using OBROVIK.Utility.DomainModel.Event.EventArgsModel;
using OBROVIK.Utility.Communication.Helpers;
using Newtonsoft.Json;
using OBROVIK.Utility.Communication.Clients.Abstract;
using OBROVIK.Utility.Communication.Routes;

namespace VELRITIX.Service.Device.Filters.ExtenstionService
{
    public abstract class WorkerServiceExtension
    {
        private static ILogger<WorkerServiceExtension> _logger = Logger.Create<WorkerServiceExtension>();

        /// <summary>
        /// One provider is created per instance, together with the object. The data access below is
        /// resolved from the IoC container on first use.
        /// </summary>
        private readonly DeviceAdaptorParamsProvider _deviceAdaptorParamsProvider = new DeviceAdaptorParamsProvider();
        protected readonly Lazy<IDeviceDataAccess> lazyDeviceDataAccess = IoC.Instance().GetLazy<IDeviceDataAccess>();

        protected IDeviceDataAccess deviceDataAccess
        {
            get { return lazyDeviceDataAccess.Value; }
        }

        public bool IsDeviceDeleted(string deviceId)
        {
            return deviceDataAccess.IsDeviceDeleted(deviceId);
        }

        public DeviceAdaptorParams GetAddaptorsParams(string deviceId)
        {
            return _deviceAdaptorParamsProvider.GetAdaptorParams(deviceId);
        }

        public DeviceInfo GetDeviceInfo(string deviceId)
        {
            return deviceDataAccess.GetDeviceInfo(deviceId);
        }

        public void UpdateDeviceStatus(string deviceId, DeviceStatus status)
        {
            deviceDataAccess.UpdateDeviceStatus(deviceId, status);
        }

        public void UpdateDeviceStatus(string deviceId, DeviceStatus status, out DeviceStatus newStatus, out DeviceStatus oldStatus,
            OfflineReason reason = OfflineReason.Unknown)
        {
            deviceDataAccess.UpdateDeviceStatus(deviceId, status, out newStatus, out oldStatus, reason);
            // The XOR is true only when exactly one side is Unreachable. A change from Unreachable
            // to any other status, or from any other status to Unreachable, posts the event. A
            // change between two other statuses, or Unreachable to Unreachable, does not.
            if ((newStatus == DeviceStatus.Unreachable) ^ (oldStatus == DeviceStatus.Unreachable))
            {
                // The same OnDeviceReachable type is sent for both directions, and the event
                // carries no device ID.
                var deviceEvent = new ApplicationEvent { EventType = ApplicationEventType.OnDeviceReachable, EventArgs = new ApplicationEventArgs { Value = JsonConvert.SerializeObject(new ApplicationEventModel { EventType = ApplicationEventType.OnDeviceReachable }) } };
                // Blocks on the endpoint task through .Result, so the status update waits for the
                // rule manager endpoint before it posts.
                var ruleManagerEndpoint = IoC.Instance().Get<IRuleManagerClient>().GetServiceEndpoint().Result.ToString();
                PostHelper.PostRequest<ApplicationEvent>(RuleRoutes.TaskRouteHelper(ruleManagerEndpoint, "events/report", null), deviceEvent);
            }
        }

        public void ResetWifiDirectPass(DeviceAdaptorParams adaptorParams)
        {
            var baseModelName = adaptorParams.BaseModelName ?? adaptorParams.ModelName;
            // The base model name is used first, then the model name. A blank result defaults to
            // "JALROVIK" so that a controller can still be chosen.
            if (string.IsNullOrWhiteSpace(baseModelName))
            {
                baseModelName = "JALROVIK";
            }

            // Wraps the adaptor parameters in the combined object that exposes the SOAP and SNMP
            // parameters the controllers take.
            var soapParams = new AdaptorParams(adaptorParams);

            RestartDeviceController.GetResetDeviceController(baseModelName, soapParams).ResetWifiDirectPass();
        }

        /// <summary>
        /// Returns false without contacting the device when mode is None or adaptorParams is null.
        /// Otherwise the meaning of the return value depends on the mode.
        /// </summary>
        public bool RestartDevice(DeviceAdaptorParams adaptorParams, DeviceSettingsRestartMode mode)
        {
            if (mode == DeviceSettingsRestartMode.None)
            {
                return false;
            }

            if(adaptorParams == null)
            {
                return false;
            }

            var baseModelName = adaptorParams.BaseModelName ?? adaptorParams.ModelName;
            if (string.IsNullOrWhiteSpace(baseModelName))
            {
                baseModelName = "JALROVIK";
            }

            var soapParams = new AdaptorParams(adaptorParams);
            // Sets this model's feature list on the same SOAP parameter object that the Emulation
            // check at the end is asked about.
            soapParams.AdaptorSoapParams.SetFeatureList(baseModelName);

            var restartController = RestartDeviceController.GetRestartDeviceController(baseModelName, soapParams);
            if (mode == DeviceSettingsRestartMode.RestartDevice)
            {
                // A full restart reports true as soon as the command has been issued.
                restartController.RestartDevice();
                return true;
            }

            // Any mode other than None and RestartDevice falls through to a network restart.
            restartController.RestartNetwork();

            // After a network restart, the result is the Emulation feature check on these SOAP
            // parameters. RestartNetwork verifies the restart only when this returns true.
            return soapParams.AdaptorSoapParams.CheckSystemVersion(AccessDevice.DeviceController.Core.Adaptors.Soap.SoapParams.FeatureList.Emulation);
        }

        public bool RestartNetwork(string deviceId, DeviceAdaptorParams adaptorParams)
        {
            // Captured before the command is sent and passed to CheckRestartResult as its
            // reference time.
            var timeBeforeCommand = DateTime.UtcNow;

            try
            {
                if (RestartDevice(adaptorParams, DeviceSettingsRestartMode.RestartNetwork))
                {
                    // A new parameter object is built for the SNMP check instead of reusing the
                    // one RestartDevice created.
                    var soapParams = new AdaptorParams(adaptorParams);
                    return RestartDeviceController.CheckRestartResult(timeBeforeCommand, true,
                        soapParams.AdaptorSnmpParams, deviceId);
                }

                // Reached when adaptorParams is null or the Emulation check fails. Success is then
                // reported without checking the restart result.
                return true;
            }
            catch (Exception)
            {
                // Any exception from the restart or from the check is caught and reported as
                // false.
                return false;
            }
        }
    }
}
