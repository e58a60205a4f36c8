/*
 * Refreshes the stored details of the boxes listed in the request parameters, including each box's
 * file count, and saves the whole batch through DataAccess.UpdateBoxes. Non-polling boxes go
 * through the inherited GetBoxDetails, which retries after re-login on authentication faults. Any
 * exception aborts the batch, and Handle returns an error result instead of throwing.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.DocumentBox.Handlers
{
    internal class GetDocumentBoxDetailsTaskHandler : GetDocumentBoxTaskHandler
    {
        private readonly ILogger<GetDocumentBoxDetailsTaskHandler> _logger = IoC.Instance().Get<ILogger<GetDocumentBoxDetailsTaskHandler>>();

        public GetDocumentBoxDetailsTaskHandler(string deviceId, DeviceAdaptorParams device, IDocumentBoxController controller, IDeviceController deviceController, IDocumentBoxDataAccess dataAccess, Action<OperationProgressState> updateProgress)
            : base(deviceId, device, controller, deviceController, dataAccess, updateProgress)
        {
        }

        public override OperationExecutionResult Handle(string parameters)
        {
            try
            {
                // Parameters are a JSON array of LockedDocumentBox entries, each carrying a type,
                // a number and an encrypted password.
                var boxesParam = JsonHelpers.CreateFromJsonString<IEnumerable<LockedDocumentBox>>(parameters);

                // Queried once before the loop and reused for every box.
                var isSubAddressSupported = IsSubAddressSupported();
                var boxes = new List<Utility.DomainModel.DocumentBox.DocumentBox>();
                foreach (var box in boxesParam)
                {
                    Utility.DomainModel.DocumentBox.DocumentBox documentBox;
                    if (box.BoxType == BoxType.Polling)
                    {
                        // The polling box is always read as box "1", whatever number the request
                        // gives. Its password comes from the device attribute, not from the
                        // request.
                        documentBox = Controller.getBoxAttribute(BoxKind.PollingBox, "1").PollingBoxValueToDocumentBox();
                        documentBox.FilesNumber = GetFilesNumber(new BoxValue { BoxType = BoxKind.PollingBox, BoxNumber = documentBox.Number, BoxPassword = documentBox.Password });
                    }
                    else
                    {
                        var type = box.BoxType.GetBoxKind();
                        var number = box.BoxNumber;
                        // The password arrives encrypted and is decrypted before it is sent to the
                        // device.
                        var password = Encryptor.Decrypt(box.BoxPassword);

                        // Passing true for the file count costs one extra document-list request
                        // per box.
                        documentBox = GetBoxDetails(type, number, password, isSubAddressSupported, true);
                    }

                    boxes.Add(documentBox);
                }

                // Saving happens only after every box succeeded, so a failure on any box leaves
                // nothing saved.
                DataAccess.UpdateBoxes(DeviceId, boxes);

                UpdateProgress(OperationProgressState.Completed);
                return new OperationExecutionResult { Status = OperationExecutionStatus.Executed, StatusInfo = OperationStatusInfo.OK };
            }
            catch (Exception ex)
            {
                // Errors are logged and turned into a warning-level error result with a fixed
                // message, with IgnoreRetrySettings set.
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
