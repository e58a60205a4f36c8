/*
 * Refreshes details for the boxes already stored for the device in DataAccess, not for the
 * device's current list. The refresh skips password-protected boxes and omits file counts.
 * Progress is reported after each processed box, and the collected boxes are saved in one
 * UpdateBoxes call. The inherited GetBoxDetails does the per-box device reads and re-login
 * retries, and any exception turns into an error result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DocumentBox;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Helpers;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.DocumentBox.Handlers
{
    internal class GetMultisetBoxesDetailsTaskHandler : GetDocumentBoxTaskHandler
    {
        private readonly ILogger<GetMultisetBoxesDetailsTaskHandler> _logger = IoC.Instance().Get<ILogger<GetMultisetBoxesDetailsTaskHandler>>();

        public GetMultisetBoxesDetailsTaskHandler(string deviceId, DeviceAdaptorParams device, IDocumentBoxController controller, IDeviceController deviceController, IDocumentBoxDataAccess dataAccess, Action<OperationProgressState> updateProgress)
            : base(deviceId, device, controller, deviceController, dataAccess, updateProgress)
        {
        }

        public override OperationExecutionResult Handle(string parameters)
        {
            try
            {
                // The stored entries are materialized into an array so that the loop can use its
                // length for progress.
                var boxes = DataAccess.GetBoxesDetails(DeviceId).ToArray();
                // The sub-address support flag is queried once and reused for every box in the
                // loop.
                var isSubAddressSupported = IsSubAddressSupported();
                var result = new List<Utility.DomainModel.DocumentBox.DocumentBox>();
                for (var i = 0; i < boxes.Length; i++)
                {
                    Utility.DomainModel.DocumentBox.DocumentBox documentBox;
                    if (boxes[i].Type == Utility.DomainModel.DocumentBox.Enums.BoxType.Polling)
                    {
                        // The polling box is reread as box "1". No file count is taken in this
                        // handler.
                        documentBox = Controller.getBoxAttribute(BoxKind.PollingBox, "1").PollingBoxValueToDocumentBox();
                    }
                    else
                    {
                        if (boxes[i].IsPasswordRequired)
                        {
                            // Password-protected boxes are left out of the result, and no progress
                            // is reported for them, so the next report jumps ahead.
                            continue;
                        }

                        var type = boxes[i].Type.GetBoxKind();
                        var number = boxes[i].Number;
                        // Stored passwords are encrypted and are decrypted before the device call.
                        var password = Encryptor.Decrypt(boxes[i].Password);

                        // Passing false sets FilesNumber to 0 and skips the document-list request.
                        documentBox = GetBoxDetails(type, number, password, isSubAddressSupported, false);
                    }
                    result.Add(documentBox);

                    // Percentage of boxes processed so far: with 4 boxes the reports are 25, 50,
                    // 75 and 100.
                    var progress = (double)(100 * (i + 1)) / boxes.Length;
                    UpdateProgress(OperationProgressStateConverter.DoubleToOperationProgressState(progress));
                }

                // With no stored boxes the loop never runs, so there is no division by zero, and
                // an empty list is saved.
                DataAccess.UpdateBoxes(DeviceId, result);

                UpdateProgress(OperationProgressState.Completed);
                return new OperationExecutionResult { Status = OperationExecutionStatus.Executed, StatusInfo = OperationStatusInfo.OK };
            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception caught during getting document box items. Exception: {ex}");
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.OperationFinishWithError,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        AdditionalParams = new Dictionary<string, string> { { "Result", "Get DocumentBox failed" } }
                    },
                    StatusInfo = OperationStatusInfo.Warning,
                    IgnoreRetrySettings = true
                };
            }
        }
    }
}
