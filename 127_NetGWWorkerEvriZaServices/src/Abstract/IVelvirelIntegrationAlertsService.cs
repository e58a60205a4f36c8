/*
 * Declares one asynchronous operation that sends the alerts of the device with the given id to the
 * partner system, shaped by a notification setting, and reports the outcome as an
 * OperationStatusInfo.
 */
using System.Threading.Tasks;
using OBROVIK.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;
using OBROVIK.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Utility.DomainModel.Alerts.VELVIRELAlertDefinition;
using VELRITIX.Utility.DomainModel.Device.Alerts;
using VELRITIX.Utility.DomainModel.DeviceRegistrationOBROVIK.VELVIRELDeviceRegistration;
using NetGW.Utility.DomainModel.VelvirelIntegration;

namespace NetGW.Worker.EvriZa.Services.Abstract
{
    /// <summary>
    /// Posts a device's current alerts to the partner system.
    /// </summary>
    public interface IVelvirelIntegrationAlertsService
    {
        /// <summary>
        /// The returned status carries the result of the call, so callers read it rather than
        /// relying on an exception to detect a failed post.
        /// </summary>
        Task<OperationStatusInfo> Post(string deviceId, NotificationSetting notificationSetting);
    }
}
