/*
 * Holds one service call's outcome: a status for each sub-operation type, plus the detailed
 * sub-operation results.
 */
using System.Collections.Generic;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.RemoteServicesSettings.Helpers.Model
{
    public class RemoteServicesSettingResults
    {
        public Dictionary<SubOperationType, OperationStatusInfo> statusInfo { get; set; }
        public IList<SubOperationDetailedJSONResult> subOperations { get; set; }
    }
}
