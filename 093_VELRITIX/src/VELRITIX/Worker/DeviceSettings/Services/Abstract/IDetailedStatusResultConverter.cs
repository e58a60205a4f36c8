/*
 * Declares a contract for turning operation outcomes into result objects: reworking a failed
 * execution result for a given operation type, and building detailed results for device-settings
 * and message-board operations from their inputs and status.
 */
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Utility.DomainModel.DeviceSettings;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.DeviceSettings.Services.Abstract
{
    public interface IDetailedStatusResultConverter
    {
        #region [Public methods]

        /// <summary>
        /// Callers may omit parameters; it then arrives as null.
        /// </summary>
        OperationExecutionResult ConvertFailedResult(OperationExecutionResult failedResult,
            OperationType operationType, string parameters = null);

        OperationDetailedJSONResult GetDetailedSetDeviceSettingsResult(OperationResultModel result,
            DeviceSettingsDeviceInfo deviceSettingsInfo);

        OperationDetailedJSONResult GetMessageBoardResult(MessageBoardParams modifyParams, OperationStatusInfo reason,
            OperationStatus status);

        #endregion
    }
}
