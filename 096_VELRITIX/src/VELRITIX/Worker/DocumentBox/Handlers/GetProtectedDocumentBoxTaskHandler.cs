/*
 * Reads the attributes of one password-protected document box from a device and stores them
 * through the data-access layer. Handle parses the JSON task parameters into a LockedDocumentBox,
 * decrypts its password, asks the controller for the box attributes, converts the result to a
 * domain DocumentBox with its file count and saves it under the device id. Failures become a
 * CompletedWithError result instead of an exception, and the result asks the task manager to
 * ignore its retry settings.
 */
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.DocumentBoxController.Exceptions;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DocumentBox;
using OBROVIK.Utility.Common.Logger;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;

namespace VELRITIX.Worker.DocumentBox.Handlers
{
    class GetProtectedDocumentBoxTaskHandler : DocumentBoxTaskHandler
    {
        /// <summary>
        /// The logger comes from the IoC container when the instance is created, not from the
        /// constructor.
        /// </summary>
        private readonly ILogger<GetProtectedDocumentBoxTaskHandler> _logger = OBROVIK.Utility.Ioc.IoC.Instance().Get<ILogger<GetProtectedDocumentBoxTaskHandler>>();

        public GetProtectedDocumentBoxTaskHandler(string deviceId,
                                                  DeviceAdaptorParams device,
                                                  IDocumentBoxController controller,
                                                  IDeviceController deviceController,
                                                  IDocumentBoxDataAccess dataAccess,
                                                  Action<OperationProgressState> updateProgress)
            : base(deviceId, device, controller, deviceController, dataAccess, updateProgress)
        { }

        public override OperationExecutionResult Handle(string parameters)
        {
            _logger.LogDebug($"Getting password protected documentbox for device: {DeviceId}. Items: {parameters}");
            // Parsing happens outside the try block, so an exception thrown here is not turned
            // into an error result by the catch clauses below.
            LockedDocumentBox deviceBox = parameters.CreateFromJsonString<LockedDocumentBox>();

            try
            {
                // The sub-address flag is worked out before the device query and is only used when
                // converting the returned box value.
                var subAddressSupported = IsSubAddressSupported();
                var boxKind = ModelConverter.GetBoxKind(deviceBox.BoxType);
                var number = deviceBox.BoxNumber.ToString();
                // The task carries the password encrypted, and it is decrypted only to pass it to
                // the controller call on the next line.
                var pass = Encryptor.Decrypt(deviceBox.BoxPassword);
                var box = Controller.getBoxAttribute(boxKind, number, pass);

                var documentBox = ModelConverter.BoxValueToDocumentBox(box, subAddressSupported);
                // The file count is derived separately from the same box value after conversion.
                documentBox.FilesNumber = GetFilesNumber(box);
                // The box is stored only after the device read and conversion succeed, so a
                // failure leaves the stored box unchanged.
                DataAccess.UpdateBox(DeviceId, documentBox);

                UpdateProgress((OperationProgressState)100);                
                return new OperationExecutionResult { Status = OperationExecutionStatus.Finished, StatusInfo = OperationStatusInfo.Success };
            }
            catch (DocBoxControllerException ex)
            {
                _logger.LogError($"Exception caught during getting of password protected document box. Exception: {ex}");
                return new OperationExecutionResult
                    {
                        Status = OperationExecutionStatus.CompletedWithError,
                        OperationOutputResult = new OperationDetailedJSONResult { AdditionalParams = new Dictionary<string, string> { { "Result", "Get DocumentBox failed" } } },
                        StatusInfo = ex.StatusInfo,
                        IgnoreRetrySettings = true
                    };
            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception caught during getting of password protected document box. Exception: {ex}");
                // Any other exception gives the same failed result but with the generic Error
                // status.
                return new OperationExecutionResult
                    {
                        Status = OperationExecutionStatus.CompletedWithError,
                        OperationOutputResult = new OperationDetailedJSONResult { AdditionalParams = new Dictionary<string, string> { { "Result", "Get DocumentBox failed" } } },
                        StatusInfo = OperationStatusInfo.Error,
                        IgnoreRetrySettings = true
                    };
            }
        }
    }
}
