/*
 * Removes a document's old page previews and their storage records, then calls the box
 * controller's preview with the same file id and page count. The request arrives as JSON in the
 * parameters, with the box password encrypted. Preview ids follow the "{FileId}_page_{n}" pattern
 * also used by DeleteDocumentsOperation.
 */
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace DocumentBoxOperations;

internal class PreviewPagesOperation : DocumentBoxHandler
{
    private readonly Lazy<IFileStorage> _fileStorage = IoC.Instance().GetLazy<IFileStorage>();

    private IFileStorage FileStorage => _fileStorage.Value;

    public PreviewPagesOperation(string taskId, DeviceAdaptorParams adaptorParams, IDocumentBoxController saveDbController, IDocumentBoxController fileDownoladController, IDeviceController deviceController, IDocumentBoxDataAccess documentBoxDataAccess, Action<OperationProgressState> handleProgress)
        : base(taskId, adaptorParams, saveDbController, fileDownoladController, deviceController, documentBoxDataAccess, handleProgress) { }

    public override OperationExecutionResult Execute(string parameters)
    {
        try
        {
            // A "null" parameter string deserialises to null, so the next use throws and the
            // failure result is returned.
            var request = JsonConvert.DeserializeObject<DocumentPagesRequest>(parameters);

            var fileIds = new List<string>();

            // For example, FileId "d" with PageCount 3 deletes "d_page_1" to "d_page_3". A count
            // of 0 or less deletes nothing and skips the batch call, but the preview is still
            // requested.
            for (int i = 1; i <= request.PageCount; i++)
            {
                fileIds.Add($"{request.FileId}_page_{i}");

                FileStorage.DeleteFile($"{request.FileId}_page_{i}");
            }

            if (fileIds.Count > 0)
            {
                documentBoxData.DeleteItemsInFileStorage(fileIds);
            }

            var type = GetBoxType(request.BoxType);
            var pass = Encryption.Decrypt(request.BoxPassword);
            boxController.preview(type, request.BoxNumber.ToString(), pass, request.DocumentName, request.FileId, request.PageCount);

            ReportProgress(OperationProgressState.OP_COMPLETED);

            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Completed,
                StatusInfo = OperationStatusInfo.NoErrors
            };
        }
        catch (Exception e)
        {
            // Failures are not logged here. The full exception text is returned in
            // AdditionalParams with ExecutionError, and IgnoreRetrySettings is left unset.
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Failure,
                StatusInfo = OperationStatusInfo.ExecutionError,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    AdditionalParams = new Dictionary<string, string> { { "Result", e.ToString() } },
                }
            };
        }
    }

    /// <summary>
    /// PCPrintBox shares BoxKind.Temporary with TemporaryBox, and any value not listed falls back
    /// to BoxKind.Save.
    /// </summary>
    private static BoxKind GetBoxType(BoxType type)
    {
        switch (type)
        {
            case BoxType.SavingBox:
                return BoxKind.Save;
            case BoxType.TemporaryBox:
                return BoxKind.Temporary;
            case BoxType.Polling:
                return BoxKind.Polling;
            case BoxType.PCPrintBox:
                return BoxKind.Temporary;
            case BoxType.StampBox:
                return BoxKind.StampBox;
            case BoxType.RamBox:
                return BoxKind.FaxMemoryReceive;
            default:
                return BoxKind.Save;
        }
    }
}
