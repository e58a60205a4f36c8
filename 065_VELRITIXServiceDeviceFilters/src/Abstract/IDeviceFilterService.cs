namespace VELRITIX.Service.Device.Filters.Abstract
{
    using VELRITIX.AccessDevice.DeviceController;
    using VELRITIX.Utility.DomainModel.Device;
    using VELRITIX.Utility.DomainModel.DeviceSettings.Constants;
    using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Authentication;
    using OBROVIK.Utility.DomainModel.TaskManager.Enum;
    using OBROVIK.Worker.Base.Models;
    using System.Collections.Generic;

    /// <summary>
    /// Device Filter Service
    /// </summary>
    public interface IDeviceFilterService
    {
        /// <summary>
        /// Gets the device supported functionality.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <returns>DeviceSupportedFunctionality list.</returns>
        List<DeviceSupportedFunctionality> GetDeviceSupportedFunctionality(IEnumerable<string> deviceIds);

        /// <summary>
        /// Gets the functionality supported by at least one device
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <returns>The functionality supported by at least one of the devices.</returns>
        MultipleDevicesSupportedFunctionality GetFunctionalitySupportedByAtLeastOneDevice(IEnumerable<string> deviceIds);

        /// <summary>
        /// Gets the supported device settings.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <param name="controller">The controller.</param>
        /// <returns>A dictionary containing information about if the setting is allowed or not</returns>
        Dictionary<string, bool> GetSupportedDeviceSettings(IEnumerable<string> deviceIds, IDeviceController controller = null);

        /// <summary>
        /// Determines whether [is panel note supported] [the specified device controller].
        /// </summary>
        /// <param name="deviceController">The device controller.</param>
        /// <returns>
        ///   <c>true</c> if [is panel note supported] [the specified device controller]; otherwise, <c>false</c>.
        /// </returns>
        bool IsPanelNoteSupported(IDeviceController deviceController);

        /// <summary>
        /// Filters the devices.
        /// </summary>
        /// <param name="deviceIds">The device ids.</param>
        /// <param name="isOperation">if set to <c>true</c> [is operation].</param>
        /// <param name="allowNotJalrovik">if set to <c>true</c> devices of other makers are allowed.</param>
        /// <param name="allowUsb">If USB devices are to be filtered.</param>
        /// <returns>The error string.</returns>
        string FilterDevices(IEnumerable<string> deviceIds, bool isOperation = false, bool allowNotJalrovik = false, bool allowUsb = false);

        /// <summary>
        /// Validations Devices For FU
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="subOperationType">The sub operation type.</param>
        /// <returns>OperationExecutionResult class</returns>
        OperationExecutionResult ValidateDevicesForFU(string deviceId, SubOperationType subOperationType);

        /// <summary>
        /// Validations Devices For DS
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="subOperationType">The sub operation type.</param>
        /// <returns>OperationExecutionResult class</returns>
        OperationExecutionResult ValidateDevicesForDS(string deviceId, SubOperationType subOperationType);

        /// <summary>
        ///Validates the devices for restart.
        /// </summary>
        /// <param name="deviceId"> deviceId</param>
        /// <param name="deviceAdaptorParams">The device adaptor params.</param>
        /// <param name="subOperationType">Type of the sub operation.</param>
        /// <returns> returns Operation ExecutionResult</returns>
        OperationExecutionResult ValidateDevicesForRestart(string deviceId, DeviceAdaptorParams deviceAdaptorParams, SubOperationType subOperationType);

        /// <summary>
        ///Validates the devices for firmware files(Ready For OF in FUTask).
        /// </summary>
        /// <param name="deviceId"> deviceId</param>
        /// <param name="subOperationType">Type of the sub operation.</param>
        /// <returns> returns Operation ExecutionResult</returns>
        OperationExecutionResult ValidateDevicesForOF(string deviceId, SubOperationType subOperationType);

        /// <summary>
        /// Validations the devices for certificates.
        /// </summary>
        /// <param name="deviceId"> deviceId</param>
        /// <param name="subOperationType">Type of the sub operation.</param>
        /// <returns>returns Operation ExecutionResult</returns>
        OperationExecutionResult ValidateDevicesForCertificates(string deviceId, SubOperationType subOperationType);

        /// <summary>
        /// Gets the supported authentication settings.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <returns>An instance of the "SupportedUserAuthenticationSettings" class</returns>
        SupportedUserAuthenticationSettings GetSupportedAuthenticationSettings(string deviceId);

        /// <summary>
        /// Determines whether [is restart device supported] [the specified device controller].
        /// </summary>
        /// <param name="deviceController">The device controller.</param>
        /// <param name="deviceAdaptorParams">The device adaptor Params.</param>
        /// <returns>
        ///   <c>true</c> if device restart is supported ; otherwise, <c>false</c>.
        /// </returns>
        bool IsRestartDeviceSupported(IDeviceController deviceController, DeviceAdaptorParams deviceAdaptorParams);

        /// <summary>
        /// Determines whether [is restart device supported] [the specified device controller].
        /// </summary>
        /// <param name="deviceController">The device controller.</param>
        /// <param name="deviceAdaptorParams">The device adaptor Params.</param>
        /// <returns>
        ///   <c>true</c> if device restart is supported ; otherwise, <c>false</c>.
        /// </returns>
        bool IsRestartDeviceSupportedForDS(IDeviceController deviceController, DeviceAdaptorParams deviceAdaptorParams);

        /// <summary>
        /// Determines whether [is Document Box supported].
        /// </summary>
        /// <param name="deviceCapabilities">The device capabilities.</param>
        /// <param name="isDocumentBoxSupported">if set to <c>true</c> [is document box supported].</param>
        /// <returns>
        ///   <c>true</c> if Document Box is supported; otherwise, <c>false</c>.
        /// </returns>
        bool IsDocumentBoxSupported(DeviceCapability deviceCapabilities, bool isDocumentBoxSupported);

        /// <summary>
        /// Determines whether [is Document Box supported].
        /// </summary>
        /// <param name="deviceId">The device id.</param>
        /// <param name="deviceController">The device controller.</param>
        /// <returns>
        ///   <c>true</c> if Document Box is supported; otherwise, <c>false</c>.
        /// </returns>
        bool IsDocumentBoxSupported(string deviceId, IDeviceController deviceController);
    }
}
