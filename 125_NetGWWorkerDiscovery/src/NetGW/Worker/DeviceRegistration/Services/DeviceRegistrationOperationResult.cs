using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace NetGW.Worker.DeviceRegistration.Services
{
    /// <summary>
    /// Outcome of registering one device, reported as a sub operation of the discovery.
    /// </summary>
    public class DeviceRegistrationOperationResult
    {
        public string DeviceId { get; set; }

        public OperationStatusInfo OperationStatus { get; set; }

        /// <summary>
        /// The result as a sub operation: the device id as value, Success only for a Success status.
        /// </summary>
        public SubOperationDetailedJSONResult ToSubOperationResult()
        {
            return new SubOperationDetailedJSONResult
            {
                Type = SubOperationType.DeviceRegistration,
                Name = nameof(SubOperationType.DeviceRegistration),
                Value = DeviceId,
                Result = OperationStatus == OperationStatusInfo.Success ? OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatus.Success : OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatus.Failed,
                Reason = OperationStatus
            };
        }
    }
}
