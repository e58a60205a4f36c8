/*
 * Describes the device-users application service: its service name, the URI segment
 * "device-user-management", and the set of operation types it accepts. The set lists twenty
 * distinct operations. The first nine are this service's own list, task, export, upload and
 * parsing operations. The remaining eleven belong to the worker that the in-code comment names.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.DeviceUsers.Activation
{
    public class DeviceUsersDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.DeviceUsers;

        /// <summary>
        /// A new HashSet is built on every read of the property, so callers cannot change a shared
        /// instance. Duplicate entries would be collapsed silently.
        /// </summary>
        public override IEnumerable<OperationType> Operations => new HashSet<OperationType>()
        {
            OperationType.GetDeviceUsersList,
            OperationType.CreateDeviceUsersRefreshUsersListTask,
            OperationType.CreateDeviceUsersSubmitTask,
            OperationType.GetDeviceUser,
            OperationType.CreateDeviceUsersRefreshSettingsTask,
            OperationType.ExportDeviceUsers,
            OperationType.UploadMapFile,
            OperationType.UploadParseFile,
            OperationType.GetDeviceUsersParsingResult,
            // The operations of 094's worker (this service's controller's base).
            OperationType.SubmitDeviceUserManagementConfiguration,
            OperationType.GetPasswordPolicy,
            OperationType.GetNetworkGroups,
            OperationType.RefreshNetworkGroups,
            OperationType.GetAccountLockoutSettings,
            OperationType.RefreshUserList,
            OperationType.GetDeviceUserList,
            OperationType.ExportUserConfiguration,
            OperationType.DeviceSubmitUserValidation,
            OperationType.GetAuthenticationSettings
        };

        public override string UriName => "device-user-management";
    }
}
