/*
 * Deletes the stored documents and their numbered page previews for each box in the current box
 * list, then saves that list back through the data layer. Execute builds the list with this
 * class's own hiding versions of HasFaxPollingBox, ConvertBoxList and ConvertBox, which convert
 * what getBoxList returns without reading each box again. It takes the domain-name list from
 * DocumentBoxOperationBase.HasFaxPollingBox. Deletions run box by box before UpdateBoxes, so an
 * exception part way leaves earlier deletions done, skips the save and ends in the failure result.
 */
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using OBROVIK.Worker.Base.Models;
using VELRITIX.Utility.DomainModel.Device;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.FileStorage;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.DataAccess.Data.Abstract;
using System.Collections.Generic;
using System;
using System.Linq;
using VELRITIX.Utility.DomainModel.DocumentBox;
using OBROVIK.Worker.Base;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.AccessDevice.DeviceController;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace DocumentBoxOperations;

internal class DeleteDocumentsOperation : DocumentBoxOperationBase
{
    private readonly ILogger<DeleteDocumentsOperation> _logger = IoC.Instance().Get<ILogger<DeleteDocumentsOperation>>();
    private readonly Lazy<IFileStorage> _fileStorage = IoC.Instance().GetLazy<IFileStorage>();

    private IFileStorage FileStorage => _fileStorage.Value;

    public DeleteDocumentsOperation(string taskId, DeviceAdaptorParams adaptorParams, IDocumentBoxController saveDbController, IDocumentBoxController fileDownoladController, IDeviceController deviceController, IDocumentBoxDataAccess documentBoxDataAccess, Action<OperationProgressState> handleProgress)
        : base(taskId, adaptorParams, saveDbController, fileDownoladController, deviceController, documentBoxDataAccess, handleProgress) { }

    public override OperationExecutionResult Execute(string parameters)
    {
        try
        {
            // This resolves to the hiding method below, which returns converted boxes. The base
            // call on the next line returns the domain-name strings that UpdateBoxes takes as its
            // third argument.
            var boxes = HasFaxPollingBox();
            var orderedBoxes = base.HasFaxPollingBox();

            ReportProgress(OperationProgressState.OP_CHECK_AVAILABILITY);

            foreach (var box in boxes)
            {
                // A null result skips the box. An empty list passes the null check but adds no
                // ids, so the batch call below is skipped.
                var documents = documentBoxData.GetDocuments(DeviceId, box.Number, box.Type);

                if (documents != null)
                {
                    // The list starts with the main file ids and grows with each preview id, so
                    // one batch call covers both. For example, FilePath "f" with PageCount 2 gives
                    // "f", "f_page_1" and "f_page_2".
                    var fileIds = documents.Select(d => d.FilePath).ToList();

                    foreach (var document in documents)
                    {
                        var fileId = document.FilePath;
                        FileStorage.DeleteFile(fileId);

                        // Pages are numbered from 1, so a PageCount of 0 or less adds no preview
                        // ids.
                        for (int i = 1; i <= document.PageCount; i++)
                        {
                            var previewFileId = $"{document.FilePath}_page_{i}";

                            // Add to the list for batch deletion
                            fileIds.Add(previewFileId);

                            FileStorage.DeleteFile(previewFileId);
                        }
                    }

                    if (fileIds.Count > 0)
                    {
                        documentBoxData.DeleteItemsInFileStorage(fileIds);
                    }
                }
            }

            documentBoxData.UpdateBoxes(DeviceId, boxes, orderedBoxes);
            ReportProgress(OperationProgressState.OP_COMPLETED);

            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Completed,
                StatusInfo = OperationStatusInfo.NoErrors
            };
        }
        catch (Exception e)
        {
            // Any exception, including one thrown after some files were already deleted, ends here
            // as a general error with IgnoreRetrySettings set.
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

    protected new List<VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox> HasFaxPollingBox()
    {
        var deviceBoxes = boxController.getBoxList();
        // The cast makes IsFaxOptionEnabled bind to DocumentBoxHandler's member rather than the
        // list-returning one that DocumentBoxOperationBase hides it with. Its result is passed on
        // as the isPasswordRequired flag.
        return ConvertBoxList(deviceBoxes, ((DocumentBoxHandler)this).IsFaxOptionEnabled());
    }

    /// <summary>
    /// Unlike the base version, the polling and RamBox entries are built from new, empty values
    /// rather than read from the device, and no document count is set on them. A RamBox entry is
    /// added only in this version.
    /// </summary>
    protected new List<VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox> ConvertBoxList(BoxListValue deviceBoxes, bool isPasswordRequired)
    {
        var convertedBoxes = deviceBoxes.Boxes.Select(b => ConvertBox(b, isPasswordRequired)).ToList();

        var types = GetSupportedBoxTypes();

        if (types.Contains(BoxType.Polling))
        {
            var pollingBox = ModelConverter.PollingBoxValueToDocumentBox(new PollingBoxValue());
            convertedBoxes.Add(pollingBox);
        }

        if (types.Contains(BoxType.RamBox))
        {
            var faxMemoryRXBox = ModelConverter.FaxMemoryRXBoxValueToDocumentBox(new DocumentBox());
            convertedBoxes.Add(faxMemoryRXBox);
        }

        return convertedBoxes;
    }

    /// <summary>
    /// Only the listed fields are copied, leaving out the password. The copy is converted without
    /// reading the box from the device, so boxes with and without passwords are treated alike. A
    /// stamp box whose UsedSpace is above zero gets FilesNumber 1; with UsedSpace null or 0, the
    /// converter's value stays.
    /// </summary>
    protected new DocumentBox ConvertBox(BoxValue deviceBoxModel, bool isPasswordRequired)
    {
        var request = new BoxValue
        {
            BoxType = deviceBoxModel.BoxType,
            BoxNumber = deviceBoxModel.BoxNumber,
            BoxName = deviceBoxModel.BoxName,
            BoxPasswordRequired = deviceBoxModel.BoxPasswordRequired,
            BoxOwner = deviceBoxModel.BoxOwner,
            BoxUsage = deviceBoxModel.BoxUsage,
            StampBoxDocumentResolution = deviceBoxModel.StampBoxDocumentResolution,
            StampBoxDocumentColor = deviceBoxModel.StampBoxDocumentColor,
            StampBoxStoringSize = deviceBoxModel.StampBoxStoringSize,
            StampBoxDocumentType = deviceBoxModel.StampBoxDocumentType,
            StampBoxUploadDate = deviceBoxModel.StampBoxUploadDate
        };

        var convertedBox = ModelConverter.BoxValueToDocumentBox(request, isPasswordRequired);

        if (convertedBox.Type == BoxType.StampBox)
        {
            if (convertedBox.UsedSpace != null && convertedBox.UsedSpace > 0)
            {
                convertedBox.FilesNumber = 1;
            }
        }

        return convertedBox;
    }
}
