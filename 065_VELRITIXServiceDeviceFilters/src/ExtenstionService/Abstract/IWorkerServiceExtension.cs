namespace VELRITIX.Service.Device.Filters.ExtenstionService.Abstract
{
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using VELRITIX.Utility.DomainModel.Device;
    using VELRITIX.Utility.DomainModel.Device.Enums;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;

    /// <summary>
    /// Worker Service Extension
    /// </summary>
    public interface IWorkerServiceExtension
    {
        /// <summary>
        /// Gets the Adaptors Params.
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <returns>DeviceAdaptorParams.</returns>
        DeviceAdaptorParams GetAddaptorsParams(string deviceId);

        /// <summary>
        /// Checks if Device was Deleted.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>Is Device Deleted.</returns>
        bool IsDeviceDeleted(string deviceId);

        /// <summary>
        /// Updates Device Status.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="status">The new status.</param>
        void UpdateDeviceStatus(string deviceId, DeviceStatus status);

        /// <summary>
        /// Updates Device Status.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="status">The new status.</param>
        /// <param name="newStatus">The status, which is set.</param>
        /// <param name="oldStatus">The status, which was before updating.</param>
        /// <param name="reason">The reason.</param>
        void UpdateDeviceStatus(string deviceId, DeviceStatus status, out DeviceStatus newStatus, out DeviceStatus oldStatus, OfflineReason reason = OfflineReason.None);

        /// <summary>
        /// Restart device.
        /// </summary>
        /// <param name="adaptorParams">The adaptor parameters.</param>
        /// <param name="mode">The restart mode.</param>
        /// <returns>Result of restart (bool)</returns>
        bool RestartDevice(DeviceAdaptorParams adaptorParams, DeviceSettingsRestartMode mode);

        /// <summary>
        /// Gets the device information.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>All info about device.</returns>
        DeviceInfo GetDeviceInfo(string deviceId);

        /// <summary>
        /// Reset device wifi direct password.
        /// </summary>
        /// <param name="adaptorParams">The adaptor parameters.</param>
        void ResetWifiDirectPass(DeviceAdaptorParams adaptorParams);
    }
}
