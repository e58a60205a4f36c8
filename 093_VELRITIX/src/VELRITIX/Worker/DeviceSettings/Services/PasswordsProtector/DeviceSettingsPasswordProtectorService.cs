/*
 * Each entry point builds a fresh PasswordProcessor, loads the caller's settings along with an
 * optional replicate-device id or task id, and runs protection or unprotection, so no state
 * carries over between calls. Settings are changed in place. Only ProtectGettedSettings returns
 * the processor's result, which holds just the password entries.
 */
using DeviceAdapters;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services.PasswordsProtector.Abstract;
using OBROVIK.Utility.DomainModel.TaskUi;

namespace VELRITIX.Worker.DeviceSettings.Services.PasswordsProtector
{
    public class DeviceSettingsPasswordProtectorService : IDeviceSettingsPasswordProtectorService
    {
        public void ProtectDeviceSettingsPasswords(ScheduleTaskDeviceSettingsRequest request)
        {
            var processor = new PasswordProcessor();
            processor.SetSettings(request.Params.Values);

            var uiRequest = request;
            // The task id is passed only when the request modifies an existing task, so a new task
            // never takes empty passwords from an earlier task definition.
            processor.SetTaskId(uiRequest.ModifyTask ? uiRequest.TaskId : (int?)null);
            processor.SetReplicateDeviceId(uiRequest.ReplicateDeviceId);
            processor.ProtectPasswords();
        }

        public void ProtectDeviceSettingsPasswords(DeviceSettingsValues values, string replicateDeviceId, int? taskId)
        {
            var processor = new PasswordProcessor();
            processor.SetSettings(values);
            processor.SetTaskId(taskId);
            processor.SetReplicateDeviceId(replicateDeviceId);
            processor.ProtectPasswords();
        }

        /// <summary>
        /// With no task id set, an empty password can be filled only from the replicated device's
        /// stored value; otherwise the empty value itself is protected.
        /// </summary>
        public void ProtectDeviceSettingsPasswords(DeviceSettingsValues values, string replicateDeviceId)
        {
            var processor = new PasswordProcessor();
            processor.SetSettings(values);
            processor.SetReplicateDeviceId(replicateDeviceId);
            processor.ProtectPasswords();
        }

        /// <summary>
        /// With no replicate device set, an empty password is taken from the given task's
        /// definition, or protected as is when taskId is null.
        /// </summary>
        public void ProtectDeviceSettingsPasswords(DeviceSettingsValues settings, int? taskId = null)
        {
            var processor = new PasswordProcessor();
            processor.SetSettings(settings);
            processor.SetTaskId(taskId);
            processor.ProtectPasswords();
        }

        /// <summary>
        /// With neither a replicate id nor a task id set, every password value, empty or not, goes
        /// straight through EncryptionDesHelper.Protect.
        /// </summary>
        public DeviceSettingsValues ProtectGettedSettings(DeviceSettingsValues settings)
        {
            var processor = new PasswordProcessor();
            processor.SetSettings(settings);
            return processor.ProtectPasswords();
        }

        public void UnprotectDeviceSettingsPasswords(DeviceSettingsValues settings)
        {
            // Non-null password values in the settings are replaced by their unprotected form; all
            // other keys are left unchanged.
            var processor = new PasswordProcessor();
            processor.SetSettings(settings);
            processor.UnprotectPasswords();
        }
    }
}
