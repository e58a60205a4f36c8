/*
 * Refreshes the box details saved for the device by reading each stored box again from the device,
 * without counting documents, and saves the results with the two-argument UpdateBoxes. The polling
 * box is always read as number "1". Other boxes marked as needing a password are skipped and so
 * left out of the saved list. The rest go through GetBox with their decrypted stored password, and
 * progress is reported after each box that is kept.
 */
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Helpers;
using OBROVIK.Worker.Base.Models;
using System;
using System.Linq;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;
using System.Collections.Generic;

namespace DocumentBoxOperations;

internal class RefreshBoxesOperation : DocumentBoxOperationBase
{
    private readonly ILogger<RefreshBoxesOperation> _logger = IoC.Instance().Get<ILogger<RefreshBoxesOperation>>();

    public RefreshBoxesOperation(string taskId, DeviceAdaptorParams adaptorParams, IDocumentBoxController saveDbController, IDocumentBoxController fileDownoladController, IDeviceController deviceController, IDocumentBoxDataAccess documentBoxDataAccess, Action<OperationProgressState> handleProgress)
        : base(taskId, adaptorParams, saveDbController, fileDownoladController, deviceController, documentBoxDataAccess, handleProgress) { }

    public override OperationExecutionResult Execute(string parameters)
    {
        try
        {
            var boxes = documentBoxData.GetBoxesDetails(DeviceId).ToArray();
            var isPasswordRequired = ((DocumentBoxHandler)this).IsFaxOptionEnabled();
            var updatedBoxesList = new List<VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox>();

            for (int i = 0; i < boxes.Length; i++)
            {
                VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox convertedModel;

                if (boxes[i].Type == BoxType.Polling)
                {
                    // The polling box's stored password setting is not checked, and no document
                    // count is taken for it.
                    convertedModel = ModelConverter.PollingBoxValueToDocumentBox(boxController.getBoxAttribute(BoxKind.Polling, "1"));
                }
                else
                {
                    if (boxes[i].IsPasswordRequired)
                    {
                        // A skipped box reports no progress, so the percentage jumps past it.
                        continue;
                    }

                    BoxKind boxType = ModelConverter.GetBoxKind(boxes[i].Type);
                    var boxNumber = boxes[i].Number;
                    var boxPassword = Encryption.Decrypt(boxes[i].Password);
                    // A failure here for any box, after GetBox's login retries, aborts the refresh
                    // before UpdateBoxes, so no box is saved.
                    convertedModel = GetBox(boxType, boxNumber, boxPassword, isPasswordRequired, false);
                }

                updatedBoxesList.Add(convertedModel);

                // Progress is the share of stored boxes processed so far: with 4 boxes it reports
                // 25, 50, 75 and 100. With no boxes the loop never runs, so no division happens
                // and an empty list is saved.
                var progressInDouble = (double)(100 * (i + 1)) / boxes.Length;
                ReportProgress(OperationProgressStateConverter.DoubleToOperationProgressState(progressInDouble));
            }

            documentBoxData.UpdateBoxes(DeviceId, updatedBoxesList);

            ReportProgress(OperationProgressState.OP_COMPLETED);

            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Completed,
                StatusInfo = OperationStatusInfo.NoErrors
            };
        }
        catch (Exception e)
        {
            _logger.LogError($"Exception caught during getting document box items. Exception: {e}");

            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Failure,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    AdditionalParams = new Dictionary<string, string> { { "Result", "Get DocumentBox failed" } }
                },
                StatusInfo = OperationStatusInfo.GeneralError,
                IgnoreRetrySettings = true
            };
        }
    }
}
