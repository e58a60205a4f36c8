using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;

namespace VELRITIX.Worker.DeviceSettings.Services.PasswordsProtector.Abstract
{
    /// <summary>
    /// Server side service that protects raw passwords.
    /// </summary>
    public interface IDeviceSettingsPasswordProtectorService
    {
        /// <summary>
        /// Protects the device settings passwords.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="replicateDeviceId">The replicate device identifier.</param>
        /// <param name="taskId"></param>
        void ProtectDeviceSettingsPasswords(DeviceSettingsValues values, string replicateDeviceId, int? taskId);

        /// <summary>
        /// Protects passwords in the given request.
        /// </summary>
        /// <remarks>
        /// This method actually mutates the passwords of the input (to avoid unnecessary memory allocations).
        /// </remarks>
        /// <param name="request"></param>
        void ProtectDeviceSettingsPasswords(ScheduleTaskDeviceSettingsRequest request);

        /// <summary>
        /// Protects the device settings passwords.
        /// </summary>
        /// <param name="values">The values.</param>
        /// <param name="replicateDeviceId">The replicate device identifier.</param>
        void ProtectDeviceSettingsPasswords(DeviceSettingsValues values, string replicateDeviceId);

        /// <summary>
        /// Protects the device settings passwords.
        /// </summary>
        /// <param name="settings">The values.</param>
        /// <param name="taskId">Only for schedule task request (otherwise null)</param>
        /// <remarks>
        /// This method actually mutates the passwords of the input (to avoid unecessary memory allocations).
        /// </remarks>
        void ProtectDeviceSettingsPasswords(DeviceSettingsValues settings, int? taskId = null);
       
        /// <summary>
        /// Protects the device settings passwords.
        /// </summary>
        /// <param name="settings">The values.</param>
        DeviceSettingsValues ProtectGettedSettings(DeviceSettingsValues settings);

        /// <summary>
        /// remove the protection from the given settings
        /// </summary>
        /// <param name="settings">The values.</param>
        void UnprotectDeviceSettingsPasswords(DeviceSettingsValues settings);
    }
}
