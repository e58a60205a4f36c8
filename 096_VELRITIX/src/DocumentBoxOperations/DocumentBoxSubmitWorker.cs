/*
 * Applies one submitted batch of document box changes to a device and reports an outcome for every
 * requested box or document. Execute parses the JSON payload and runs the phases in a fixed order:
 * box edits, document renames, box creation, document moves, box deletion, then document deletion.
 * Every phase calls the box controller inherited from DocumentBoxHandler and appends its results
 * to one shared list. Box creation records the device-assigned number for each new box in
 * tempBoxNumbers, and document moves read those numbers back, so creation must run before moves. A
 * failure in one item is recorded and does not stop the rest of the batch.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.DocumentBoxController.Exceptions;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;

namespace DocumentBoxOperations;

internal class DocumentBoxSubmitWorker : DocumentBoxHandler
{
    private readonly ILogger<DocumentBoxSubmitWorker> logger = IoC.Instance().Get<ILogger<DocumentBoxSubmitWorker>>();
    /// <summary>
    /// Maps a new box's temporary number (zero or below) to the number the device gave it. It is
    /// filled by AddBox2 and read by MoveDocument2, and it lasts as long as this worker instance. A
    /// later box with the same temporary number replaces the earlier entry.
    /// </summary>
    private readonly Dictionary<int, int> tempBoxNumbers = new();

    public DocumentBoxSubmitWorker(string deviceId, DeviceAdaptorParams adaptorParams, IDocumentBoxController primaryBoxController, IDocumentBoxController secondaryBoxController, IDeviceController deviceController, IDocumentBoxDataAccess documentBoxDataAccess, Action<OperationProgressState> progressCallback)
        : base(deviceId, adaptorParams, primaryBoxController, secondaryBoxController, deviceController, documentBoxDataAccess, progressCallback)
    {
    }

    /// <summary>
    /// The returned status is Failed when any sub-operation failed. In that case StatusInfo carries
    /// the reason of the first failed entry in list order, and the full result list is still
    /// attached. For example, if an edit succeeds and a later move fails with BoxDoesntExist, the
    /// outcome is Failed with StatusInfo BoxDoesntExist and both entries attached.
    /// </summary>
    public override OperationExecutionResult Execute(string items)
    {
        logger.LogDebug("Submitting documentbox for device: " + LogProtector.Hash(DeviceId) + ". Items: " + items);

        ReportProgress(OperationProgressState.InProgress);

        var data = JsonHelpers.CreateFromJsonString<SubmittingData>(items);
        var results = new List<SubOperationDetailedJSONResult>();

        // The phase order matters. AddBoxes must run before MoveDocuments so that moves into boxes
        // created in this batch can be resolved through tempBoxNumbers.
        EditBoxes(data, results);

        EditDocuments(data, results);

        AddBoxes(data, results);

        MoveDocuments(data, results);

        DeleteBoxes2(data, results);

        DeleteDocuments(data, results);

        // Only the first failure decides StatusInfo. Later failures appear only in the
        // sub-operation list.
        var failedResult = results.Where(static result => result.Result == OperationStatus.Failed).FirstOrDefault();

        if (failedResult != null)
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Failed,
                StatusInfo = failedResult.Reason,
                OperationOutputResult = new OperationDetailedJSONResult()
                {
                    SubOperation = results
                }
            };

        return new OperationExecutionResult
        {
            Status = OperationExecutionStatus.Successful,
            StatusInfo = OperationStatusInfo.None,
            OperationOutputResult = new OperationDetailedJSONResult()
            {
                SubOperation = results
            }
        };
    }

    #region Box Functionalities

    /// <summary>
    /// A null AddedItems list means nothing to add. In that case no results are appended.
    /// </summary>
    protected void AddBoxes(SubmittingData data, List<SubOperationDetailedJSONResult> results)
    {
        if (data.AddedItems == null)
        {
            return;
        }

        AddBoxes(data.AddedItems, results);
    }

    protected void AddBoxes(IEnumerable<VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox> boxes, List<SubOperationDetailedJSONResult> results)
    {
        foreach (var box in boxes)
        {
            AddBox2(box, results);
        }
    }

    /// <summary>
    /// Creates one box and produces one AddDocumentBox result for it. For a new box (Number 0)
    /// whose temporary number is below 1, the device's box numbers of that type are read before and
    /// after creation, and the difference is taken as the assigned number.
    /// </summary>
    protected void AddBox2(VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox box, List<SubOperationDetailedJSONResult> results)
    {
        try
        {
            bool isNewBox = box.Number == 0;
            int tempNumber = 0;
            // A missing TempNumber leaves tempNumber at 0. That still counts as below 1, so the
            // number lookup happens and any mapping is stored under key 0.
            if (isNewBox && box.TempNumber.HasValue) tempNumber = box.TempNumber.Value;

            // The snapshot is taken only when a mapping will be needed. Otherwise existingNumbers
            // stays null and is never read.
            var existingNumbers = (isNewBox && tempNumber < 1) ? GetBoxNumbers(box.Type) : null;

            // The box is created by this call to CountDocuments, which forwards the converted
            // BoxValue to createBox.
            CountDocuments(ModelConverter.DocumentBoxToBoxValue(box));

            if (isNewBox && tempNumber < 1)
            {
                // Set difference between the after and before snapshots. For example, existing
                // numbers {1, 2} before and {1, 2, 5} after yield 5. If nothing new appears,
                // FirstOrDefault gives 0 and no mapping is stored.
                int newNumber = GetBoxNumbers(box.Type).Except(existingNumbers).FirstOrDefault();
                if (newNumber > 0) tempBoxNumbers[tempNumber] = newNumber;
            }

            results.Add(new SubOperationDetailedJSONResult
            {
                Reason = OperationStatusInfo.None,
                Type = SubOperationType.AddDocumentBox,
                Result = OperationStatus.Successful,
                Name = Enum.GetName(typeof(BoxType), box.Type),
                Value = box.Name,
            });
        }
        catch (DocBoxControllerException ex)
        {
            logger.LogError($"AddBox() exception occurs {ex}");
            results.Add(new SubOperationDetailedJSONResult
            {
                Reason = ex.StatusInfo,
                Type = SubOperationType.AddDocumentBox,
                Result = OperationStatus.Failed,
                Name = Enum.GetName(typeof(BoxType), box.Type),
                Value = box.Name,
            });
        }
        catch (Exception ex)
        {
            logger.LogError($"AddBox() exception occurs {ex}");
            results.Add(new SubOperationDetailedJSONResult
            {
                Reason = OperationStatusInfo.GenericError,
                Type = SubOperationType.AddDocumentBox,
                Result = OperationStatus.Failed,
                Name = Enum.GetName(typeof(BoxType), box.Type),
                Value = box.Name,
            });
        }
    }

    /// <summary>
    /// Despite its name, this method creates a box on the device by passing every BoxValue setting
    /// to createBox. The box name is passed twice, and the box number is sent as a string.
    /// </summary>
    protected void CountDocuments(BoxValue box)
    {
        boxController.createBox(
            box.BoxType,
            box.BoxName, box.BoxName,
            box.BoxNumber.ToString(),
            box.BoxOwner,
            box.BoxPermission,
            box.BoxPassword,
            box.BoxFileDeletion,
            box.BoxCapacity,
            box.OverWrite,
            box.BoxOwnerType,
            box.SubAddress,
            box.BoxDeleteAfterPrint,
            box.BoxDeleteAfterPrintSpecified
            , box.NWDomain);
    }

    /// <summary>
    /// A null EditedItems list is skipped. Each box is then edited independently through EditBox.
    /// </summary>
    private void EditBoxes(SubmittingData data, List<SubOperationDetailedJSONResult> results)
    {
        if (data.EditedItems == null)
        {
            return;
        }

        EditBoxes(data.EditedItems, results);
    }

    private void EditBoxes(IEnumerable<VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox> boxes, List<SubOperationDetailedJSONResult> results)
    {
        foreach (var box in boxes)
        {
            EditBox(box, results);
        }
    }

    /// <summary>
    /// Chooses how a box is changed from its type. Stamp boxes go through the polling fax-box
    /// modification, Annotation boxes get a document attribute rename, and every other type gets a
    /// full box modification.
    /// </summary>
    private void EditBox(VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox box, List<SubOperationDetailedJSONResult> results)
    {
        try
        {
            if (box.Type == BoxType.Stamp)
            {
                UpdatePollingBox(ModelConverter.DocumentBoxToPollingBoxValue(box));
            }
            else if (box.Type == BoxType.Annotation)
            {
                UpdateCustomBox(ModelConverter.DocumentBoxToBoxValue(box));
            }
            else
            {
                // The old number and old password identify the box as it currently exists on the
                // device. This lets the edit change the box number and password at the same time.
                UpdateBox(box.OldNumber, box.OldPassword, box.IsNewPassword, ModelConverter.DocumentBoxToBoxValue(box));
            }

            results.Add(new SubOperationDetailedJSONResult
            {
                Reason = OperationStatusInfo.None,
                Type = SubOperationType.EditDocumentBox,
                Result = OperationStatus.Successful,
                Name = Enum.GetName(typeof(BoxType), box.Type),
                Value = box.Name,
            });
        }
        catch (DocBoxControllerException ex)
        {
            logger.LogError($"UpdateBox() exception occurs {ex}");
            results.Add(new SubOperationDetailedJSONResult
            {
                Reason = ex.StatusInfo,
                Type = SubOperationType.EditDocumentBox,
                Result = OperationStatus.Failed,
                Name = Enum.GetName(typeof(BoxType), box.Type),
                Value = box.Name,
            });
        }
        catch (Exception ex)
        {
            logger.LogError($"UpdateBox() exception occurs {ex}");
            results.Add(new SubOperationDetailedJSONResult
            {
                Reason = OperationStatusInfo.GenericError,
                Type = SubOperationType.EditDocumentBox,
                Result = OperationStatus.Failed,
                Name = Enum.GetName(typeof(BoxType), box.Type),
                Value = box.Name,
            });
        }
    }

    private void UpdatePollingBox(PollingBoxValue box)
    {
        boxController.modifyFaxSendBox(BoxKind.Polling, box);
    }

    /// <summary>
    /// The stored old password is decrypted before the call. IsNewPassword decides whether the
    /// device is told to change the password or to keep it.
    /// </summary>
    private void UpdateBox(string oldNumber, string oldPassword, bool isNewPassword, BoxValue box)
    {
        oldPassword = Encryption.Decrypt(oldPassword);
        boxController.modifyBox(box.BoxType, oldNumber,
            oldPassword,
            box.BoxName, box.BoxName,
            box.BoxNumber.ToString(),
            box.BoxOwner,
            box.BoxPermission,
            box.BoxPassword,
            isNewPassword ? ChangePasswordFlg.Change : ChangePasswordFlg.NoChange,
            box.BoxFileDeletion,
            box.BoxCapacity,
            box.OverWrite,
            box.BoxOwnerType,
            box.SubAddress,
            box.BoxDeleteAfterPrint,
            box.BoxDeleteAfterPrintSpecified
            , box.NWDomain);
    }

    /// <summary>
    /// Renames OldDocumentName to BoxName inside the box, using the BoxValue's own kind, number and
    /// password.
    /// </summary>
    private void UpdateCustomBox(BoxValue box)
    {
        boxController.modifyDocAttribute(box.BoxType, box.BoxNumber.ToString(), box.BoxPassword, box.OldDocumentName, box.BoxName);
    }

    private void EditDocuments(SubmittingData data, List<SubOperationDetailedJSONResult> results)
    {
        if (data.EditedDocuments == null)
        {
            return;
        }

        foreach (var doc in data.EditedDocuments)
        {
            EditDocument(doc, results);
        }
    }

    /// <summary>
    /// Renames one document on the device first, then updates the document record in the data
    /// store. If the device call throws, the store is left unchanged. If the store update throws
    /// after the device call succeeded, the item is still reported as failed.
    /// </summary>
    private void EditDocument(DocumentBoxDocument document, List<SubOperationDetailedJSONResult> results)
    {
        try
        {
            // Null or empty passwords are sent as an empty string and are not decrypted.
            var password = string.IsNullOrEmpty(document.BoxPassword) ? string.Empty : Encryption.Decrypt(document.BoxPassword);

            boxController.modifyDocAttribute(ToBoxKind(document.BoxType), document.BoxNumber.ToString(), password, document.OldDocumentName,
                document.DocumentName);

            documentBoxData.UpdateDocument(DeviceId, document.DocumentId, document.DocumentName);

            results.Add(new SubOperationDetailedJSONResult
            {
                Reason = OperationStatusInfo.None,
                Type = SubOperationType.EditDocument,
                Result = OperationStatus.Successful,
                Name = Enum.GetName(typeof(BoxType), document.BoxType),
                Value = document.DocumentName
            });
        }
        catch (DocBoxControllerException ex)
        {
            logger.LogError($"UpdateDocument() exception occurs {ex}");
            results.Add(new SubOperationDetailedJSONResult
            {
                Reason = ex.StatusInfo,
                Type = SubOperationType.EditDocument,
                Result = OperationStatus.Failed,
                Name = Enum.GetName(typeof(BoxType), document.BoxType),
                Value = document.DocumentName
            });
        }
        catch (Exception ex)
        {
            logger.LogError($"UpdateDocument() exception occurs {ex}");
            results.Add(new SubOperationDetailedJSONResult
            {
                Reason = OperationStatusInfo.GenericError,
                Type = SubOperationType.EditDocument,
                Result = OperationStatus.Failed,
                Name = Enum.GetName(typeof(BoxType), document.BoxType),
                Value = document.DocumentName
            });
        }
    }

    /// <summary>
    /// Both Group and Confidential map to the Confidential kind. Unrecognised types fall back to
    /// Custom. GetBoxNumbers contains the same mapping inline, so the two must be kept in step.
    /// </summary>
    private BoxKind ToBoxKind(BoxType boxType)
    {
        return boxType switch
        {
            BoxType.Custom => BoxKind.Custom,
            BoxType.Confidential => BoxKind.Confidential,
            BoxType.Stamp => BoxKind.Polling,
            BoxType.Group => BoxKind.Confidential,
            BoxType.Annotation => BoxKind.StampDocumentBox,
            _ => BoxKind.Custom
        };
    }

    /// <summary>
    /// A null DeletedItems list is skipped. Otherwise the whole list is handled in one pass by
    /// DeleteBoxes3.
    /// </summary>
    protected void DeleteBoxes2(SubmittingData data, List<SubOperationDetailedJSONResult> results)
    {
        if (data.DeletedItems == null)
        {
            return;
        }

        DeleteBoxes3(data.DeletedItems, results);
    }

    /// <summary>
    /// If even one Annotation entry is in the list, the whole list goes to
    /// RemoveDocumentsFromBoxes. Otherwise all boxes are removed together in one removeBox request.
    /// An empty list produces no results.
    /// </summary>
    protected void DeleteBoxes3(IEnumerable<VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox> boxes, List<SubOperationDetailedJSONResult> results)
    {
        if (!boxes.Any())
        {
            return;
        }

        if (boxes.Where(static box => box.Type == BoxType.Annotation).Count() > 0)
        {
            RemoveDocumentsFromBoxes(new BoxListValue(boxes.Select(ModelConverter.DocumentBoxToBoxValue).ToList()), results);
        }
        else
        {
            this.RemoveBoxes(new BoxListValue(boxes.Select(ModelConverter.DocumentBoxToBoxValue).ToList()), results);
        }
    }

    /// <summary>
    /// Sends one removal request for all boxes, then writes a result for each entry the device
    /// reported and a request-level result for each box it did not report.
    /// </summary>
    protected void RemoveBoxes(BoxListValue boxList, List<SubOperationDetailedJSONResult> results)
    {
        OperationStatusInfo status = OperationStatusInfo.None;
        BOX_REMOVED_LIST removedList = new BOX_REMOVED_LIST();
        try
        {
            // If this call throws, removedList keeps the instance created above, and the
            // exception's status becomes the request-level status.
            removedList = boxController.removeBox(boxList);
        }
        catch (DocBoxControllerException ex)
        {
            logger.LogError($"DeleteBoxes() exception occurs {ex}");
            status = ex.StatusInfo;
        }
        catch (Exception ex)
        {
            logger.LogError($"DeleteBoxes() exception occurs {ex}");
            status = OperationStatusInfo.GenericError;
        }

        // Snapshot of the request-level outcome. The variable status is reused below for each
        // reported entry, so the original value must be kept separately.
        var requestStatus = status;

        var removedBoxValues = new List<BoxValue>();

        bool isFaxOptionEnabled = this.IsFaxOptionEnabled();

        if (removedList.RemoveInfo != null)
        {
            foreach (var removeInfo in removedList.RemoveInfo)
            {
                // The device's RemoveResult code is turned into an API status. Codes not listed
                // here become GenericError.
                status = removeInfo.RemoveResult switch
                {
                    "2" => OperationStatusInfo.BoxExistsInGroup,
                    "3" => OperationStatusInfo.DocumentBoxNotFoundOrAccessDenied,
                    "6" => OperationStatusInfo.BoxDoesntExist,
                    "7" => OperationStatusInfo.BoxIsReserved,
                    "22" => OperationStatusInfo.SDKBoxNumberAlreadySet,
                    "35" => OperationStatusInfo.BoxNotEmpty,
                    "36" => OperationStatusInfo.BoxInUse,
                    _ => OperationStatusInfo.GenericError
                };

                // Reported entries are matched to requested boxes by comparing the box number as a
                // string.
                var boxValue = boxList.Boxes.FirstOrDefault(box =>
                    removeInfo.BoxBaseInfo.BoxNumber == box.BoxNumber.ToString());

                results.Add(new SubOperationDetailedJSONResult
                {
                    Reason = status,
                    Type = SubOperationType.RemoveDocumentBox,
                    Result = status == OperationStatusInfo.None ? OperationStatus.Successful : OperationStatus.Failed,
                    Name = Enum.GetName(
                        typeof(BoxType),
                        ModelConverter.GetBoxType(removeInfo.BoxBaseInfo.BoxKind, isFaxOptionEnabled)),
                    Value = boxValue.BoxName,
                });

                removedBoxValues.Add(boxValue);
            }
        }

        // Requested boxes that were never matched above get the request-level status. For example,
        // if removeBox threw GenericError and nothing was reported, every requested box is listed
        // as failed with GenericError.
        var allRequestedBoxValues = boxList.Boxes;

        // Boxes the device did not report back share the outcome of the request itself
        var notReturnedBoxValue = allRequestedBoxValues.Except(removedBoxValues);
        foreach (var notReturnedBox in notReturnedBoxValue)
        {
            results.Add(new SubOperationDetailedJSONResult
            {
                Reason = requestStatus,
                Type = SubOperationType.RemoveDocumentBox,
                Result = requestStatus == OperationStatusInfo.None ? OperationStatus.Successful : OperationStatus.Failed,
                Name = Enum.GetName(
                    typeof(BoxType),
                    ModelConverter.GetBoxType(notReturnedBox.BoxType, isFaxOptionEnabled)),
                Value = notReturnedBox.BoxName,
            });
        }
    }

    /// <summary>
    /// Removes, from each box, the single document named OldDocumentName, with one removeDoc call
    /// per box against the StampDocumentBox kind. An exception ends the loop, so the boxes after it
    /// are never sent and are reported with the request-level status.
    /// </summary>
    protected void RemoveDocumentsFromBoxes(BoxListValue boxList, List<SubOperationDetailedJSONResult> results)
    {
        OperationStatusInfo status = OperationStatusInfo.None;
        List<DOC_REMOVE> removeResults = new List<DOC_REMOVE>();
        try
        {
            foreach (var box in boxList.Boxes)
            {
                DOC_REMOVE removeResult = new DOC_REMOVE();
                DocumentListValue documentList = new DocumentListValue();
                DocumentValue documentValue = new DocumentValue
                {
                    DocumentName = box.OldDocumentName
                };
                documentList.AddDocument(documentValue);
                removeResult = boxController.removeDoc(BoxKind.StampDocumentBox, box.BoxNumber.ToString(), box.BoxPassword, documentList);
                removeResults.Add(removeResult);
            }
        }
        catch (DocBoxControllerException ex)
        {
            logger.LogError($"DeleteStampBoxes() exception occurs {ex}");
            status = ex.StatusInfo;
        }
        catch (Exception ex)
        {
            logger.LogError($"DeleteStampBoxes() exception occurs {ex}");
            status = OperationStatusInfo.GenericError;
        }

        // Kept separately because status is reused for each reported entry below.
        var requestStatus = status;

        var removedBoxValues = new List<BoxValue>();

        foreach (var removeResult in removeResults)
        {
            if (removeResult.RemoveInfo != null)
            {
                foreach (var removeInfo in removeResult.RemoveInfo)
                {
                    status = removeInfo.RemoveResult switch
                    {
                        "2" => OperationStatusInfo.BoxExistsInGroup,
                        "3" => OperationStatusInfo.DocumentBoxNotFoundOrAccessDenied,
                        "6" => OperationStatusInfo.BoxDoesntExist,
                        "7" => OperationStatusInfo.BoxIsReserved,
                        "22" => OperationStatusInfo.SDKBoxNumberAlreadySet,
                        "35" => OperationStatusInfo.BoxNotEmpty,
                        "36" => OperationStatusInfo.BoxInUse,
                        _ => OperationStatusInfo.GenericError
                    };

                    // The requested box is found by the box number carried on the whole removal
                    // response, not on the individual entry.
                    var boxValue =
                        boxList.Boxes.Where(box => removeResult.BoxBaseInfo.BoxNumber == box.BoxNumber.ToString())
                            .FirstOrDefault();

                    // Every result in this path is named Annotation, whatever type the requested
                    // box had.
                    results.Add(new SubOperationDetailedJSONResult
                    {
                        Reason = status,
                        Type = SubOperationType.RemoveDocumentBox,
                        Result = status == OperationStatusInfo.None ? OperationStatus.Successful : OperationStatus.Failed,
                        Name = Enum.GetName(
                            typeof(BoxType),
                            BoxType.Annotation),
                        Value = boxValue.BoxName,
                    });

                    removedBoxValues.Add(boxValue);
                }
            }
        }

        // Boxes the device did not report back share the outcome of the request itself
        var notReturnedBoxValue = boxList.Boxes.Except(removedBoxValues);
        foreach (var notReturnedBox in notReturnedBoxValue)
        {
            results.Add(new SubOperationDetailedJSONResult
            {
                Reason = requestStatus,
                Type = SubOperationType.RemoveDocumentBox,
                Result = requestStatus == OperationStatusInfo.None ? OperationStatus.Successful : OperationStatus.Failed,
                Name = Enum.GetName(
                    typeof(BoxType),
                    BoxType.Annotation),
                Value = notReturnedBox.BoxName,
            });
        }
    }

    /// <summary>
    /// Deletes documents by grouping them so that each box gets one removeDoc call listing all of
    /// its documents. Each document then gets a result, either from the device's report or from the
    /// request-level status.
    /// </summary>
    protected void DeleteDocuments(SubmittingData data, List<SubOperationDetailedJSONResult> results)
    {
        if (data.DeletedDocuments == null || !data.DeletedDocuments.Any())
        {
            return;
        }

        // Group documents by box number, type and password, and also keep a map to the original document objects
        var boxGroups = new Dictionary<string, DocumentListValue>();
        var boxGroupOriginalDoc = new Dictionary<string, DocumentBoxDocument>();
        foreach (var doc in data.DeletedDocuments)
        {
            // The group key combines box number, type and stored password. For example, two
            // documents in Custom box 3 with the same password share one call, while a third
            // document in box 5 gets its own call.
            var key = $"{doc.BoxNumber}-{doc.BoxType}-{doc.BoxPassword}";
            if (!boxGroups.ContainsKey(key))
            {
                boxGroups[key] = new DocumentListValue();
                // The first document seen for a key supplies the box type, number and password
                // used for that group's call.
                boxGroupOriginalDoc[key] = doc; // Keep the original doc object for this key
            }
            boxGroups[key].AddDocument(new DocumentValue { DocumentName = doc.DocumentName });
        }

        // Now process each group
        foreach (var boxGroup in boxGroups)
        {
            var originalDoc = boxGroupOriginalDoc[boxGroup.Key];

            DOC_REMOVE result = new DOC_REMOVE();
            OperationStatusInfo status = OperationStatusInfo.None;
            try
            {
                // The password is decrypted here, and a null result from decryption is replaced
                // with an empty string.
                result = boxController.removeDoc(ModelConverter.GetBoxKind(originalDoc.BoxType), originalDoc.BoxNumber.ToString(), Encryption.Decrypt(originalDoc.BoxPassword) ?? "", boxGroup.Value);
            }
            catch (DocBoxControllerException ex)
            {
                logger.LogError($"DeleteDocs() exception occurs {ex}");
                status = ex.StatusInfo;
            }
            catch (Exception ex)
            {
                logger.LogError($"DeleteDocs() exception occurs {ex}");
                status = OperationStatusInfo.GenericError;
            }

            // Kept separately because status is overwritten for each reported document.
            var requestStatus = status;

            // Track which documents the device reported on
            var removedDocuments = new HashSet<string>();

            if (result.RemoveInfo != null)
            {
                foreach (var removeInfo in result.RemoveInfo)
                {
                    // Documents are matched by name only. A name that appears twice in one group
                    // counts as reported once the device reports it.
                    removedDocuments.Add(removeInfo.DocumentName);
                    // Here the code "0" maps to success. Unknown codes map to GenericError.
                    status = MapServiceErrorToApiStatus(removeInfo.RemoveResult);
                    results.Add(new SubOperationDetailedJSONResult
                    {
                        Reason = status,
                        Type = SubOperationType.RemoveDocument,
                        Result = status == OperationStatusInfo.None ? OperationStatus.Successful : OperationStatus.Failed,
                        Name = Enum.GetName(typeof(BoxType), originalDoc.BoxType),
                        Value = removeInfo.DocumentName
                    });
                }
            }

            // Documents not in the removal result share the outcome of the request itself
            foreach (var docValue in boxGroup.Value.Documents.Where(document => !removedDocuments.Contains(document.DocumentName)))
            {
                results.Add(new SubOperationDetailedJSONResult
                {
                    Reason = requestStatus,
                    Type = SubOperationType.RemoveDocument,
                    Result = requestStatus == OperationStatusInfo.None ? OperationStatus.Successful : OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), originalDoc.BoxType),
                    Value = docValue.DocumentName
                });
            }
        }
    }

    protected void MoveDocuments(SubmittingData data, List<SubOperationDetailedJSONResult> results)
    {
        if (data.MoveDocuments == null)
        {
            return;
        }

        MoveDocuments(data.MoveDocuments, results);
    }

    protected void MoveDocuments(IEnumerable<VELRITIX.Utility.DomainModel.DocumentBox.MoveDocuments> moves, List<SubOperationDetailedJSONResult> results)
    {
        foreach (var move in moves)
        {
            MoveDocument2(move, results);
        }
    }

    /// <summary>
    /// Moves one document to another box under the same name. The result is labelled with the
    /// destination box name when one is given, for example "Archive: report".
    /// </summary>
    protected void MoveDocument2(VELRITIX.Utility.DomainModel.DocumentBox.MoveDocuments move, List<SubOperationDetailedJSONResult> results)
    {
        var destBoxName = move.DestBoxName;
        var document = !string.IsNullOrEmpty(destBoxName) ? $"{destBoxName}: {move.DocumentName}" : move.DocumentName;

        try
        {
            // Both passwords are decrypted before any device call, so a decryption failure is
            // reported as a GenericError move result.
            var sourcePassword = Encryption.Decrypt(move.SourceBoxPassword);
            var destinationPassword = Encryption.Decrypt(move.DestBoxPassword);

            int destinationBoxNumber = move.DestBoxNumber;

            // A destination number below 1 refers to a box created earlier in this batch. For
            // example, a move targeting -1 after AddBox2 stored -1 → 5 is sent to box 5.
            if (destinationBoxNumber < 1 && tempBoxNumbers.TryGetValue(destinationBoxNumber, out int newDestBoxNumber))
            {
                destinationBoxNumber = newDestBoxNumber;
            }

            // An unresolved temporary number leaves the destination at zero or below. The move is
            // then reported as BoxDoesntExist and the device is never called.
            if (destinationBoxNumber <= 0)
            {
                logger.LogError("MoveDocument(): Invalid destination box number " + move.DestBoxName);
                results.Add(new SubOperationDetailedJSONResult
                {
                    Reason = OperationStatusInfo.BoxDoesntExist,
                    Type = SubOperationType.MoveDocument,
                    Result = OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), move.BoxType),
                    Value = document
                });
            }
            else
            {
                BoxKind boxKind = ModelConverter.GetBoxKind(move.BoxType);
                // The document name is passed as both the source name and the target name.
                // Overwrite controls whether an existing document of that name in the destination
                // is replaced.
                boxController.moveDoc(boxKind, move.SourceBoxNumber.ToString(), sourcePassword, destinationBoxNumber.ToString(), destinationPassword, move.Overwrite, move.DocumentName, move.DocumentName);
                results.Add(new SubOperationDetailedJSONResult
                {
                    Reason = OperationStatusInfo.None,
                    Type = SubOperationType.MoveDocument,
                    Result = OperationStatus.Successful,
                    Name = Enum.GetName(typeof(BoxType), move.BoxType),
                    Value = document
                });
            }
        }
        catch (DocBoxControllerException ex)
        {
            logger.LogError($"MoveDocument(): DocBoxControllerException occurs {ex}");
            results.Add(new SubOperationDetailedJSONResult
            {
                Reason = ex.StatusInfo,
                Type = SubOperationType.MoveDocument,
                Result = OperationStatus.Failed,
                Name = Enum.GetName(typeof(BoxType), move.BoxType),
                Value = document
            });
        }
        catch (Exception ex)
        {
            logger.LogError($"MoveDocument(): Exception occurs {ex}");
            results.Add(new SubOperationDetailedJSONResult
            {
                Reason = OperationStatusInfo.GenericError,
                Type = SubOperationType.MoveDocument,
                Result = OperationStatus.Failed,
                Name = Enum.GetName(typeof(BoxType), move.BoxType),
                Value = document
            });
        }
    }

    /// <summary>
    /// Converts the device's string RemoveResult code to an API status for document deletion. The
    /// code "0" means success, and any unrecognised code becomes GenericError.
    /// </summary>
    private static OperationStatusInfo MapServiceErrorToApiStatus(string removeResult)
    {
        return removeResult switch
        {
            "0" => OperationStatusInfo.None,
            "2" => OperationStatusInfo.BoxExistsInGroup,//box exists in group
            "3" => OperationStatusInfo.DocumentBoxNotFoundOrAccessDenied,//not found or access denied
            "6" => OperationStatusInfo.BoxDoesntExist,//box doesn't exist
            "7" => OperationStatusInfo.BoxIsReserved,
            "22" => OperationStatusInfo.SDKBoxNumberAlreadySet,// box number already set by other app
            "35" => OperationStatusInfo.BoxNotEmpty,//box is not empty
            "36" => OperationStatusInfo.BoxInUse,
            _ => OperationStatusInfo.GenericError,
        };
    }

    /// <summary>
    /// Reads the device's box list and returns the positive box numbers of the kind that matches
    /// boxType. A missing list or a missing Boxes collection yields an empty set, so AddBox2's
    /// before/after difference then finds any number present afterwards.
    /// </summary>
    private HashSet<int> GetBoxNumbers(BoxType boxType)
    {
        var boxList = boxController.getBoxList();
        if (boxList?.Boxes == null)
            return [];

        var boxKind = boxType switch
        {
            BoxType.Custom => BoxKind.Custom,
            BoxType.Confidential => BoxKind.Confidential,
            BoxType.Stamp => BoxKind.Polling,
            BoxType.Group => BoxKind.Confidential,
            BoxType.Annotation => BoxKind.StampDocumentBox,
            _ => BoxKind.Custom
        };

        return boxList.Boxes.Where(box => box.BoxNumber > 0 && box.BoxType == boxKind).Select(static box => box.BoxNumber).ToHashSet();
    }

    #endregion
}
