/*
 * Reads a password-protected document box from a device and stores its current state. Execute
 * parses the JSON items into a locked box and decrypts its password. It then queries the box
 * controller for the box attributes, converts them to a document box with a document count, and
 * saves it for this device. Controller failures keep the exception's own status info, while any
 * other failure becomes UnknownError; both return a failed result that skips retry settings.
 */
using System;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Communication.Helpers;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.DocumentBoxController.Exceptions;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.DocumentBox;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Worker.Base.Models;
using OBROVIK.Utility.Ioc;

namespace DocumentBoxOperations
{
    internal class PasswordProtectedBoxWorker : DocumentBoxHandler
    {
        private readonly ILogger<PasswordProtectedBoxWorker> Logger = IoC.Instance().Get<ILogger<PasswordProtectedBoxWorker>>();

        public PasswordProtectedBoxWorker(string items, DeviceAdaptorParams deviceAdaptorParams, IDocumentBoxController documentBoxRequest, IDocumentBoxController documentBoxController,
            IDeviceController deviceController, IDocumentBoxDataAccess documentBoxDataAccess, Action<OperationProgressState> updateProgress) :
            base(items, deviceAdaptorParams, documentBoxRequest, documentBoxController, deviceController, documentBoxDataAccess, updateProgress)
        {
        }

        public override OperationExecutionResult Execute(string items)
        {
            Logger.LogDebug($"Getting password protected documentbox for device: {DeviceId}. Items: {items}");
            // Parsing runs before the try block, so a malformed items string throws out of Execute
            // to the caller instead of producing a failed result.
            var lockedDocBox = JsonHelpers.CreateFromJsonString<LockedDocumentBox>(items);
            try
            {
                // The flag is read before the device query and passed to BoxValueToDocumentBox,
                // which uses it when converting the box attributes.
                var useMachinesAppPassword = IsFaxOptionEnabled();

                var boxKind = ModelConverter.GetBoxKind(lockedDocBox.BoxType);
                var boxId = lockedDocBox.BoxNumber.ToString();
                // The box password arrives encrypted in the request and is decrypted only here,
                // just before it is sent to the device.
                var password = Encryption.Decrypt(lockedDocBox.BoxPassword);
                var boxValue = boxController.getBoxAttribute(boxKind, boxId, password);
                var documentBox = ModelConverter.BoxValueToDocumentBox(boxValue, useMachinesAppPassword);
                // The document count is computed from the same attribute value that was just
                // converted.
                documentBox.FilesNumber = CountDocuments(boxValue);
                // The box is saved under this worker's DeviceId, and progress is reported as
                // Completed only after the save succeeds.
                documentBoxData.UpdateBox(DeviceId, documentBox);
                ReportProgress(OperationProgressState.Completed);

                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Completed,
                    StatusInfo = OperationStatusInfo.Success
                };
            }
            catch (DocBoxControllerException exception)
            {
                // Device-side errors reuse the exception's StatusInfo, so the caller sees the
                // controller's own failure reason.
                Logger.LogError($"Exception caught during getting of password protected document box. Exception: {exception}");
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    OperationOutputResult = new OperationDetailedJSONResult { AdditionalParams = new Dictionary<string, string> { { "Result", "Get DocumentBox failed" } } },
                    StatusInfo = exception.StatusInfo,
                    IgnoreRetrySettings = true
                };
            }
            catch (Exception exception)
            {
                Logger.LogError($"Exception caught during getting of password protected document box. Exception: {exception}");
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    OperationOutputResult = new OperationDetailedJSONResult { AdditionalParams = new Dictionary<string, string> { { "Result", "Get DocumentBox failed" } } },
                    StatusInfo = OperationStatusInfo.UnknownError,
                    IgnoreRetrySettings = true
                };
            }
        }
    }
}
