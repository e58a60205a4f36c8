using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.ServiceRegistry;

namespace VELRITIX.Service.DeviceUsers.Activation
{
    public class DeviceUsersDescriptor : ApplicationServiceDescriptor
    {
        public override ServiceName Name => ServiceName.DeviceUsers;

        /// <summary>
        /// A new set is built on every read, so callers cannot change the stored list, and a
        /// duplicate entry would collapse into one.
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
            OperationType.GetDeviceUsersParsingResult
        };

        /// <summary>
        /// Segment under which this service's operations are addressed.
        /// </summary>
        public override string UriName => "device-user-management";
    }
}
