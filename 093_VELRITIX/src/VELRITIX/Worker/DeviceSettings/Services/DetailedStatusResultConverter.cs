using System.Collections.Generic;
using System.Linq;
using VELRITIX.Utility.DomainModel.DeviceSettings;
using VELRITIX.Utility.DomainModel.DeviceSettings.MessageBoard;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Properties;
using VELRITIX.Utility.DomainModel.DeviceSettings.Models.Values;
using VELRITIX.Worker.DeviceSettings.Services.Abstract;
using Newtonsoft.Json;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.DeviceSettings.Services
{
    /// <summary>
    /// Builds the per-item results shown for device settings and message board operations: one
    /// line per setting id, or per message added, changed or deleted.
    /// </summary>
    public class DetailedStatusResultConverter : IDetailedStatusResultConverter
    {
        /// <summary>
        /// Adds the detailed lines of the operation's parameters to a failed result: every item
        /// the operation carried is reported with the failure reason. Other operations, and
        /// operations without parameters, keep the result as it is.
        /// </summary>
        public OperationExecutionResult ConvertFailedResult(OperationExecutionResult failedResult,
            OperationType operationType, string parameters = null)
        {
            if (failedResult == null || string.IsNullOrEmpty(parameters))
            {
                return failedResult;
            }

            switch (operationType)
            {
                case OperationType.SetDeviceSettings:
                    var settings = JsonConvert.DeserializeObject<SetDeviceSettingsInformation>(parameters);
                    if (settings?.Values != null)
                    {
                        failedResult.OperationOutputResult = new OperationDetailedJSONResult
                        {
                            SubOperation = settings.Values.Keys
                                .Select(id => SettingLine(id, failedResult.StatusInfo))
                                .ToList(),
                        };
                    }
                    break;
                case OperationType.MessageBoard:
                    var messageBoardParams = JsonConvert.DeserializeObject<MessageBoardParams>(parameters);
                    if (messageBoardParams != null)
                    {
                        failedResult.OperationOutputResult = GetMessageBoardResult(messageBoardParams,
                            failedResult.StatusInfo, OperationStatus.Failed);
                    }
                    break;
            }

            return failedResult;
        }

        /// <summary>
        /// One line per setting id written: succeeded for NoError, skipped for a skipped setting,
        /// failed otherwise, with the setting's own status as the reason.
        /// </summary>
        public OperationDetailedJSONResult GetDetailedSetDeviceSettingsResult(OperationResultModel result,
            DeviceSettingsDeviceInfo deviceSettingsInfo)
        {
            if (result?.Results == null)
            {
                return new OperationDetailedJSONResult();
            }

            return new OperationDetailedJSONResult
            {
                SubOperation = result.Results.Select(item => SettingLine(item.Key, item.Value)).ToList(),
            };
        }

        /// <summary>
        /// One line per message added or changed (an id of 0 is a new message) and per message
        /// deleted, all with the given status and reason.
        /// </summary>
        public OperationDetailedJSONResult GetMessageBoardResult(MessageBoardParams modifyParams, OperationStatusInfo reason,
            OperationStatus status)
        {
            var lines = new List<SubOperationDetailedJSONResult>();
            if (modifyParams != null)
            {
                foreach (MessageBoardModifiedItem item in modifyParams.ModifiedMessageBoardItems ?? Enumerable.Empty<MessageBoardModifiedItem>())
                {
                    lines.Add(MessageLine(item, item.Id == 0 ? SubOperationType.ItemCreation : SubOperationType.ItemModification, reason, status));
                }

                foreach (MessageBoardModifiedItem item in modifyParams.DeletedMessages ?? Enumerable.Empty<MessageBoardModifiedItem>())
                {
                    lines.Add(MessageLine(item, SubOperationType.ItemRemove, reason, status));
                }
            }

            return new OperationDetailedJSONResult { SubOperation = lines };
        }

        private static SubOperationDetailedJSONResult SettingLine(int settingId, OperationStatusInfo reason)
        {
            // Setting values are not repeated here: they may hold passwords.
            return new SubOperationDetailedJSONResult
            {
                Type = SubOperationType.DeviceSettingSetStatus,
                Name = settingId.ToString(),
                Value = string.Empty,
                Reason = reason,
                Result = reason == OperationStatusInfo.NoError
                    ? OperationStatus.Succeed
                    : reason == OperationStatusInfo.SkippedOperation ? OperationStatus.Skipped : OperationStatus.Failed,
            };
        }

        private static SubOperationDetailedJSONResult MessageLine(MessageBoardModifiedItem item, SubOperationType type,
            OperationStatusInfo reason, OperationStatus status)
        {
            return new SubOperationDetailedJSONResult
            {
                Type = type,
                Name = item.Title,
                Value = item.Id.ToString(),
                Reason = reason,
                Result = status,
            };
        }
    }
}
