/*
 * Adds document boxes described by a JSON configuration to a device, then imports document and
 * system data into it as optional follow-up steps. Execute parses the settings and checks which
 * box types the device supports. It then sends the boxes, sorted by number, to one of three merge
 * strategies chosen by MergingOptions. Each strategy creates boxes through the inherited
 * boxController and returns one sub-operation result per box. Any failed sub-result, including a
 * failed data import, turns the whole result into Failed, with the first failure's reason as its
 * status.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.DocumentBoxController.Exceptions;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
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
using DocumentBoxModel = VELRITIX.Utility.DomainModel.DocumentBox;

namespace DocumentBoxOperations
{
    /// <summary>
    /// Every merge path records one SubOperationDetailedJSONResult per handled box, and a box moved
    /// into the retry queue can end up with more than one.
    /// </summary>
    internal class DocumentBoxAddOperation : DocumentBoxHandler
    {
        /// <summary>
        /// Used both as the sub-task name and to tell the two import kinds apart in
        /// PrepareSubOperationFinishResult. Any other name is treated as a system import.
        /// </summary>
        private const string IMPORT_DOCUMENT_DATA_SUB_TASK_NAME = "ImportDocumentData";
        private const string IMPORT_SYSTEM_DATA_SUB_TASK_NAME = "ImportSystemData";
        /// <summary>
        /// Prefix added to a normalized controller reason before it is parsed as an
        /// OperationStatusInfo member name.
        /// </summary>
        private const string DocumentBoxErrorCodePrifix = "DocumentBox_";
        /// <summary>
        /// Static and shared by all instances. AddBox uses it only when the ProtectionService
        /// unprotect call throws.
        /// </summary>
        private static EncryptionDesHelper _privateDesEncryption = new(false);
        private readonly ILogger<DocumentBoxAddOperation> _logger = IoC.Instance().Get<ILogger<DocumentBoxAddOperation>>();

        public DocumentBoxAddOperation(string algorithm, DeviceAdaptorParams adaptorParams, IDocumentBoxController mainDocumentBoxSession, IDocumentBoxController subDocumentBoxSession,
            IDeviceController deviceController, IDocumentBoxDataAccess documentBoxDataAccess, Action<OperationProgressState> progressUpdateAction)
            : base(algorithm, adaptorParams, mainDocumentBoxSession, subDocumentBoxSession, deviceController, documentBoxDataAccess, progressUpdateAction)
        {
        }

        /// <summary>
        /// Every path returns a result instead of throwing. Controller exceptions map to their own
        /// StatusInfo and anything else maps to ErrorUnknown, so the rest of the chain can go on.
        /// </summary>
        public override OperationExecutionResult Execute(string items)
        {
            _logger.LogDebug("Adding items for device: " + LogProtector.Hash(DeviceId)
                + ". Items: " + items);

            // A null parse result and a missing Boxes collection are both rejected here.
            // IgnoreRetrySettings is set on that failure, and on the empty-support failure below.
            var mergedDoucumentBoxSettings = JsonHelpers.CreateFromJsonString<DocumentBoxConfigurationInfo>(items);
            if (mergedDoucumentBoxSettings?.Boxes == null)
            {
                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failed,
                    OperationOutputResult = new OperationDetailedJSONResult()
                    {
                        AdditionalParams = new Dictionary<string, string>() { { "Result", "Address book info is null for device: " + DeviceId } }
                    },
                    StatusInfo = OperationStatusInfo.ExecutionFailed,
                    IgnoreRetrySettings = true,
                    ContinueTargetExecutionChain = true
                };
            }

            // Progress is reported only after the input passes validation, so rejected input never
            // reports a start.
            ReportProgress(OperationProgressState.ProcessStarted);

            try
            {
                var supportedTypes = GetSupportedBoxTypes();

                // A device that reports no supported box types can accept nothing, so the run
                // stops before anything on the device changes.
                if (supportedTypes == null || !supportedTypes.Any())
                {
                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failed,
                        OperationOutputResult = new OperationDetailedJSONResult()
                        {
                            AdditionalParams = new Dictionary<string, string>() { { "Result", "Adding was failed: " + DeviceId + "" } }
                        },
                        StatusInfo = OperationStatusInfo.DocumentBoxImportDocDataFailedDueTypeInValidation,
                        IgnoreRetrySettings = true,
                        ContinueTargetExecutionChain = true
                    };
                }

                // Sorting by ascending number means boxes are created in number order within each
                // merge pass.
                mergedDoucumentBoxSettings.Boxes = mergedDoucumentBoxSettings.Boxes.OrderBy(b => b.Number);
                // A null list comes only from an unknown MergingOptions value and is reported as
                // Canceled rather than as a failure.
                var subTaskList = AddBoxData(mergedDoucumentBoxSettings, supportedTypes);

                if (subTaskList == null)
                {
                    return new OperationExecutionResult
                    {
                        Status = OperationExecutionStatus.Failed,
                        OperationOutputResult = new OperationDetailedJSONResult()
                        {
                            AdditionalParams = new Dictionary<string, string>() { { "Result", "Adding was failed: " + DeviceId } }
                        },
                        StatusInfo = OperationStatusInfo.Canceled,
                        ContinueTargetExecutionChain = true
                    };
                }

                // Starts as (false, null), but it is read only after the import below replaces it.
                var tempDocFilesResultTuple = new Tuple<bool, string>(false, null);

                if (mergedDoucumentBoxSettings.IsExportDocData)
                {
                    // If no temporary export files exist yet and a source device is named, the
                    // secondary controller exports first so the import has files to read. Without
                    // a source device, the import runs against whatever is present.
                    if (!boxController.AreTempFilesExisting() && !string.IsNullOrEmpty(mergedDoucumentBoxSettings.SourceDevice))
                    {
                        secondaryBoxController.ExportDocumentBoxData();
                    }

                    tempDocFilesResultTuple = boxController.ImportDocumentBoxData();

                    var docSubOperation = PrepareSubOperationFinishResult(tempDocFilesResultTuple, IMPORT_DOCUMENT_DATA_SUB_TASK_NAME);

                    subTaskList.Add(docSubOperation);
                }

                if (mergedDoucumentBoxSettings.IsExportSysData)
                {
                    if (!boxController.AreTempSysFilesExisting() && !string.IsNullOrEmpty(mergedDoucumentBoxSettings.SourceDevice))
                    {
                        secondaryBoxController.ExportSystemBoxData();
                    }

                    // System import returns only a bool, so its reason is always null. A failed
                    // system import is therefore reported with Reason Undefined, not the generic
                    // system-import failure status.
                    var sysFilesResultTuple = new Tuple<bool, string>(boxController.ImportSystemBoxData(), null);
                    var docSubOperation = PrepareSubOperationFinishResult(sysFilesResultTuple, IMPORT_SYSTEM_DATA_SUB_TASK_NAME);

                    subTaskList.Add(docSubOperation);
                }

                // This is a deferred query evaluated by both Any and First. It covers the per-box
                // results and the import sub-results together.
                var errorResult = subTaskList.Where(v => v.Result == OperationStatus.Failed);

                if (errorResult.Any())
                {
                    // The first failed entry in list order decides StatusInfo. Per-box results
                    // come before the import entries, so a box failure outranks an import failure.
                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failed,
                        OperationOutputResult = new OperationDetailedJSONResult()
                        {
                            SubOperation = subTaskList
                        },
                        StatusInfo = errorResult.First().Reason,
                        ContinueTargetExecutionChain = true
                    };
                }

                // Success carries StatusInfo Undefined, and ContinueTargetExecutionChain stays at
                // its default.
                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Completed,
                    StatusInfo = OperationStatusInfo.Undefined,
                    OperationOutputResult = new OperationDetailedJSONResult()
                    {
                        SubOperation = subTaskList
                    }
                };

            }
            catch (DocBoxControllerException docBoxExc)
            {
                _logger.LogError($"Exception caught during getting of password protected document box. Exception: {docBoxExc}");

                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failed,
                    OperationOutputResult = new OperationDetailedJSONResult()
                    {
                        AdditionalParams = new Dictionary<string, string>() { { "Result", "Adding was failed: " + DeviceId + "" } }
                    },
                    StatusInfo = docBoxExc.StatusInfo,
                    ContinueTargetExecutionChain = true
                };

            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception caught during getting of password protected document box. Exception: {ex}");

                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failed,
                    OperationOutputResult = new OperationDetailedJSONResult()
                    {
                        AdditionalParams = new Dictionary<string, string>() { { "Result", "Adding was failed: " + DeviceId + "" } }
                    },
                    StatusInfo = OperationStatusInfo.ErrorUnknown,
                    ContinueTargetExecutionChain = true
                };
            }
        }

        /// <summary>
        /// Smart passes a List plus OverwritableTypes and so binds to the SmartMerge overload that
        /// force-removes device boxes. Overwrite binds to the two-argument SmartMerge overload,
        /// which removes nothing. Autogenerate uses the IEnumerable overload of AutoGenerateMerge.
        /// </summary>
        private List<SubOperationDetailedJSONResult> AddBoxData(DocumentBoxConfigurationInfo mergedDoucumentBoxSettings, IEnumerable<BoxType> supportedTypes)
        {
            switch (mergedDoucumentBoxSettings.MergingOptions)
            {
                case MergingOptions.Smart:
                    return SmartMerge(mergedDoucumentBoxSettings.Boxes.ToList(), supportedTypes, mergedDoucumentBoxSettings.OverwritableTypes);
                case MergingOptions.Autogenerate:
                    return AutoGenerateMerge(mergedDoucumentBoxSettings.Boxes, supportedTypes);
                case MergingOptions.Overwrite:
                    return SmartMerge(mergedDoucumentBoxSettings.Boxes, supportedTypes);
                default:
                    return null;
            }
        }

        /// <summary>
        /// Turns an import outcome (success flag, raw reason) into a sub-result. The reason text is
        /// normalized into an enum member name when possible.
        /// </summary>
        private SubOperationDetailedJSONResult PrepareSubOperationFinishResult(Tuple<bool, string> result, string name)
        {
            bool isCheck = result.Item1;
            string reason = result.Item2;
            // Stays Undefined when the import failed with a null reason.
            OperationStatusInfo res = OperationStatusInfo.Undefined;

            if (isCheck)
            {
                return new SubOperationDetailedJSONResult()
                {
                    Reason = OperationStatusInfo.Success,
                    Type = name == IMPORT_DOCUMENT_DATA_SUB_TASK_NAME ? SubOperationType.DocumentBoxImportDocDataSubOperation : SubOperationType.DocumentBoxImportSysDataSubOperation,
                    Result = OperationStatus.Completed,
                    Name = name
                };
            }
            else
            {
                if (reason != null)
                {
                    // Example: "FILE_NOT_FOUND" becomes "FILE NOT FOUND", then "file not found",
                    // then title case "File Not Found". Title casing follows the current thread
                    // culture, so letter casing can vary by culture.
                    reason = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(reason.Replace("_", " ").ToLower());
                    // Continuing the example, the text becomes "DocumentBox_FileNotFound", which
                    // TryParse then looks up among the enum member names.
                    reason = DocumentBoxErrorCodePrifix + reason.Replace(" ", string.Empty);

                    // The bool result is ignored. On a failed parse, TryParse leaves the enum's
                    // default value in res.
                    Enum.TryParse(reason, out res);

                    // An unmatched or Undefined reason falls back to the generic failure status
                    // for this sub-task's import kind.
                    if (res == OperationStatusInfo.Undefined)
                    {
                        res = name == IMPORT_DOCUMENT_DATA_SUB_TASK_NAME ? OperationStatusInfo.DocumentBoxImportDocDataFailed : OperationStatusInfo.DocumentBoxImportSysDataFailed;
                    }
                }

                return new SubOperationDetailedJSONResult()
                {
                    Reason = res,
                    Type = name == IMPORT_DOCUMENT_DATA_SUB_TASK_NAME ? SubOperationType.DocumentBoxImportDocDataSubOperation : SubOperationType.DocumentBoxImportSysDataSubOperation,
                    Result = OperationStatus.Failed,
                    Name = name
                };
            }
        }

        /// <summary>
        /// Handles the Smart option. It first deletes every device box of an overwritable type,
        /// then recreates the requested boxes of those types. Requested boxes of other types are
        /// dropped without any result entry.
        /// </summary>
        private List<SubOperationDetailedJSONResult> SmartMerge(List<DocumentBoxModel.DocumentBox> docBoxes, IEnumerable<BoxType> supportedTypes, IEnumerable<BoxType> overwritableTypes)
        {
            docBoxes = docBoxes.Where(box => overwritableTypes.Contains(box.Type)).ToList();
            var machineDocBoxes = boxController.getBoxList();
            // The flag is passed to GetBoxType so device box kinds are mapped to BoxType the same
            // way when filtering by overwritable types.
            var isOverwriteType = IsFaxOptionEnabled();

            var supportedMachineDocboxes = new BoxListValue(machineDocBoxes.Boxes.Where(box => overwritableTypes.Contains(ModelConverter.GetBoxType(box.BoxType, isOverwriteType))).ToList());

            // Only device boxes of overwritable types are force-removed. The returned list is
            // checked below to see which numbers were freed.
            var removedBoxes = boxController.forceRemoveAllBox(supportedMachineDocboxes, null);

            var subTaskList = new List<SubOperationDetailedJSONResult>();
            var questionableBoxesList = new List<DocumentBoxModel.DocumentBox>();

            var removedFromDeviceBoxes = removedBoxes.RemoveInfo;

            // Iterates backwards so removing element i does not shift the indexes still to be
            // visited.
            for (var i = docBoxes.Count - 1; i >= 0; i--)
            {
                // Number 0 is the value this code uses for a box without a fixed number. Such
                // boxes are deferred so that numbered boxes claim their slots first.
                if (docBoxes[i].Number == 0)
                {
                    questionableBoxesList.Add(docBoxes[i]);
                    docBoxes.Remove(docBoxes[i]);
                    continue;
                }
                else if (removedFromDeviceBoxes != null && removedFromDeviceBoxes.Any(r => r.BoxBaseInfo.BoxNumber == docBoxes[i].Number.ToString()))
                {
                    questionableBoxesList.Add(docBoxes[i]);
                    docBoxes.Remove(docBoxes[i]);
                }
            }

            // First pass: the boxes left after the loop keep their requested numbers and are
            // created in order.
            AutoGenerateMerge(subTaskList, supportedTypes, docBoxes, removedBoxes);

            if (questionableBoxesList.Any())
            {
                // Second pass, over the zero-numbered and deferred boxes. They still go through
                // CheckIfBoxRemoved, which resets a number to 0 when number and kind match a
                // removed box.
                AutoGenerateMerge(subTaskList, supportedTypes, questionableBoxesList, removedBoxes);
            }

            return subTaskList;
        }

        /// <summary>
        /// Records a type-validation failure for each unsupported box and otherwise creates the box
        /// through the two-argument AutoGenerateMergeBatchCollect. It appends to the caller's list
        /// and never removes device boxes itself.
        /// </summary>
        private void AutoGenerateMerge(List<SubOperationDetailedJSONResult> result, IEnumerable<BoxType> supportedTypes, List<DocumentBoxModel.DocumentBox> docBoxes, BOX_REMOVED_LIST removedBoxes)
        {
            foreach (var box in docBoxes)
            {
                if (!supportedTypes.Contains(box.Type))
                {
                    result.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.DocumentBoxImportDocDataFailedDueTypeInValidation,
                        Type = SubOperationType.DocumentBoxAkuseSubOperation,
                        Result = OperationStatus.Failed,
                        Name = Enum.GetName(typeof(BoxType), box.Type),
                        Value = box.Name
                    });

                    continue;
                }

                // The two-argument overload always returns a result object, so no null check is
                // needed here.
                result.Add(AutoGenerateMergeBatchCollect(box, removedBoxes));
            }
        }


        /// <summary>
        /// Handles the Autogenerate option. Boxes whose number is free on the device are created
        /// right away. A box that clashes with an existing device box of the same kind makes that
        /// device box a removal candidate, and the clashing box is placed once the removal result
        /// is known.
        /// </summary>
        private List<SubOperationDetailedJSONResult> AutoGenerateMerge(IEnumerable<DocumentBoxModel.DocumentBox> docBoxes, IEnumerable<BoxType> supportedTypes)
        {
            // A single snapshot taken before any change. All later collision checks, including the
            // final pass, compare against it, so they do not see boxes created during this run.
            var machineDocboxes = boxController.getBoxList();

            var autoSettedBoxes = new List<DocumentBoxModel.DocumentBox>();
            var notMigratingBoxes = new List<BoxValue>();

            var resultList = new List<SubOperationDetailedJSONResult>();
            var questionableBoxesList = new List<DocumentBoxModel.DocumentBox>();

            foreach (var docbox in docBoxes)
            {
                // Add only supported box types
                if (!supportedTypes.Contains(docbox.Type))
                {
                    resultList.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.DocumentBoxImportDocDataFailedDueTypeInValidation,
                        Type = SubOperationType.DocumentBoxAkuseSubOperation,
                        Result = OperationStatus.Failed,
                        Name = Enum.GetName(typeof(BoxType), docbox.Type),
                        Value = docbox.Name
                    });

                    continue;
                }

                // Zero-numbered boxes skip the collision check and are created in the final pass.
                if (docbox.Number == 0)
                {
                    questionableBoxesList.Add(docbox);

                    continue;
                }

                // A null result means the box collided with an existing device box. It was queued
                // in autoSettedBoxes and its device box in notMigratingBoxes.
                var subOpRes = AutoGenerateMergeBatchCollect(docbox, machineDocboxes, autoSettedBoxes, notMigratingBoxes);
                if (subOpRes != null)
                {
                    // A duplicate-number failure from the controller is not reported. The box gets
                    // number 0 and is retried in the final pass, so it is placed under some other
                    // number instead.
                    if ((int)subOpRes.Reason == (int)OperationStatusInfo.DocumentBoxImportDocDataFailedDueDuplicatedNumber)
                    {
                        docbox.Number = 0;
                        questionableBoxesList.Add(docbox);
                    }
                    else
                    {
                        resultList.Add(subOpRes);
                    }
                }
            }

            // Removes every device box that collided in one call. The returned list tells which of
            // them were actually deleted.
            var removedBoxes = boxController.forceRemoveAllBox(new BoxListValue(notMigratingBoxes), null);

            foreach (var box in autoSettedBoxes)
            {
                var result = OperationStatusInfo.Success;

                try
                {
                    // If the colliding device box was deleted, the requested box is moved to the
                    // final pass with number 0. Otherwise creation is tried with its original
                    // number.
                    if (CheckIfBoxRemoved(box, removedBoxes))
                    {
                        box.Number = 0;
                        questionableBoxesList.Add(box);
                    }
                    else
                    {
                        AddBox(ModelConverter.DocumentBoxToBoxValue(box));
                    }
                }
                catch (DocBoxControllerException ex)
                {
                    _logger.LogError($"AddBox() exception occurs using smart merge {ex}");

                    result = ex.StatusInfo;
                }
                catch (Exception ex)
                {
                    _logger.LogError($"AddBox() exception occurs using smart merge {ex}");

                    result = OperationStatusInfo.ErrorUnknown;
                }

                // A success entry is recorded even when the box was only moved to the final pass,
                // so such a box can get a second entry from that pass.
                resultList.Add(new SubOperationDetailedJSONResult()
                {
                    Reason = result,
                    Type = SubOperationType.DocumentBoxAkuseSubOperation,
                    Result = result == OperationStatusInfo.Success ? OperationStatus.Completed : OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), box.Type),
                    Value = box.Name
                });
            }

            // The final pass reuses the original snapshot. A box that still collides there is
            // queued into lists that are no longer read and returns null, and the Where drops that
            // null.
            resultList.AddRange(questionableBoxesList.Select(delegate (DocumentBoxModel.DocumentBox docBox)
            {
                return AutoGenerateMergeBatchCollect(docBox, machineDocboxes, autoSettedBoxes, notMigratingBoxes);
            }).Where(opr => opr != null));

            return resultList;
        }

        /// <summary>
        /// Creates a single box and wraps the outcome in a result, turning controller exceptions
        /// into failed entries with their StatusInfo. A polling box is modified in place rather
        /// than created, and it skips the removed-box check.
        /// </summary>
        private SubOperationDetailedJSONResult AutoGenerateMergeBatchCollect(DocumentBoxModel.DocumentBox docBox, BOX_REMOVED_LIST removedBoxes)
        {
            try
            {
                if (docBox.Type == BoxType.PollingBox)
                {
                    AddPollingBox(ModelConverter.DocumentBoxToPollingBoxValue(docBox));
                }
                else
                {
                    // A box whose number and kind match a force-removed device box is created with
                    // number 0 instead of its requested number.
                    if (CheckIfBoxRemoved(docBox, removedBoxes))
                    {
                        docBox.Number = 0;
                    }

                    AddBox(ModelConverter.DocumentBoxToBoxValue(docBox));
                }

                return new SubOperationDetailedJSONResult()
                {
                    Reason = OperationStatusInfo.Success,
                    Type = SubOperationType.DocumentBoxAkuseSubOperation,
                    Result = OperationStatus.Completed,
                    Name = Enum.GetName(typeof(BoxType), docBox.Type),
                    Value = docBox.Name
                };
            }
            catch (DocBoxControllerException ex)
            {
                _logger.LogError($"AddBox() exception occurs {ex}");

                return new SubOperationDetailedJSONResult()
                {
                    Reason = ex.StatusInfo,
                    Type = SubOperationType.DocumentBoxAkuseSubOperation,
                    Result = OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), docBox.Type),
                    Value = docBox.Name
                };
            }
            catch (Exception ex)
            {
                _logger.LogError($"AddBox() exception occurs {ex}");

                return new SubOperationDetailedJSONResult()
                {
                    Reason = OperationStatusInfo.ErrorUnknown,
                    Type = SubOperationType.DocumentBoxAkuseSubOperation,
                    Result = OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), docBox.Type),
                    Value = docBox.Name
                };
            }
        }

        /// <summary>
        /// Returns a success result when the box was created or the polling box modified, and null
        /// when the box collided and was queued in the batch lists. A failure result comes only
        /// from an exception.
        /// </summary>
        private SubOperationDetailedJSONResult AutoGenerateMergeBatchCollect(DocumentBoxModel.DocumentBox docBox, BoxListValue machineDocBoxes,
           List<DocumentBoxModel.DocumentBox> batchAutoSettedDocBoxes, List<BoxValue> batchNotMigratingMachineBoxes = null)
        {
            // Set before the polling call so a failure is typed as a polling-box sub-operation
            // rather than an Akuse one.
            var isPollingBox = false;

            try
            {
                if (docBox.Type == BoxType.PollingBox)
                {
                    isPollingBox = true;

                    AddPollingBox(ModelConverter.DocumentBoxToPollingBoxValue(docBox));

                    return new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.Success,
                        Type = SubOperationType.DocumentBoxAkuseSubOperation,
                        Result = OperationStatus.Completed,
                        Name = Enum.GetName(typeof(BoxType), docBox.Type),
                        Value = docBox.Name
                    };
                }
                else if (CheckIfBoxAdded(docBox, machineDocBoxes, batchAutoSettedDocBoxes, batchNotMigratingMachineBoxes))
                {
                    return new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.Success,
                        Type = SubOperationType.DocumentBoxAkuseSubOperation,
                        Result = OperationStatus.Completed,
                        Name = Enum.GetName(typeof(BoxType), docBox.Type),
                        Value = docBox.Name
                    };
                }

                return null;
            }
            catch (DocBoxControllerException ex)
            {
                _logger.LogError($"AddBox() exception occurs {ex}");

                return new SubOperationDetailedJSONResult()
                {
                    Reason = ex.StatusInfo,
                    Type = isPollingBox ? SubOperationType.DocumentBoxPollingBoxSubOperation : SubOperationType.DocumentBoxAkuseSubOperation,
                    Result = OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), docBox.Type),
                    Value = docBox.Name
                };
            }
            catch (Exception ex)
            {
                _logger.LogError($"AddBox() exception occurs {ex}");

                return new SubOperationDetailedJSONResult()
                {
                    Reason = OperationStatusInfo.ErrorUnknown,
                    Type = isPollingBox ? SubOperationType.DocumentBoxPollingBoxSubOperation : SubOperationType.DocumentBoxAkuseSubOperation,
                    Result = OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), docBox.Type),
                    Value = docBox.Name
                };
            }
        }

        /// <summary>
        /// Matches on number and kind. The number is compared as text because the removal info
        /// holds it as a string, for example 12 matches "12". A null RemoveInfo counts as nothing
        /// removed.
        /// </summary>
        private bool CheckIfBoxRemoved(DocumentBoxModel.DocumentBox docBox, BOX_REMOVED_LIST removedBoxes)
        {
            return removedBoxes.RemoveInfo != null && removedBoxes.RemoveInfo.Any(r => r.BoxBaseInfo.BoxNumber == docBox.Number.ToString()
                           && r.BoxBaseInfo.BoxKind == ModelConverter.GetBoxKind(docBox.Type));
        }

        /// <summary>
        /// Polling boxes are updated through the fax-send modify call with the PollingBox kind, so
        /// the number-collision logic never applies to them.
        /// </summary>
        private void AddPollingBox(PollingBoxValue pollingBoxValue)
        {
            boxController.modifyFaxSendBox(BoxKind.PollingBox, pollingBoxValue);
        }

        /// <summary>
        /// Handles the Overwrite option. It removes nothing on the device, and every requested box
        /// that collides with an existing device box is recreated with number 0.
        /// </summary>
        private List<SubOperationDetailedJSONResult> SmartMerge(IEnumerable<DocumentBoxModel.DocumentBox> docBoxes, IEnumerable<BoxType> supportedTypes)
        {
            var machineDocboxes = boxController.getBoxList();

            var autoSettedBoxes = new List<DocumentBoxModel.DocumentBox>();

            var resultList = new List<SubOperationDetailedJSONResult>();
            var questionableBoxesList = new List<DocumentBoxModel.DocumentBox>();

            foreach (var docBox in docBoxes)
            {
                // Check if device support box
                if (!supportedTypes.Contains(docBox.Type))
                {
                    resultList.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.DocumentBoxImportDocDataFailedDueTypeInValidation,
                        Type = SubOperationType.DocumentBoxAkuseSubOperation,
                        Result = OperationStatus.Failed,
                        Name = Enum.GetName(typeof(BoxType), docBox.Type),
                        Value = docBox.Name
                    });
                    continue;
                }

                if (docBox.Number == 0)
                {
                    questionableBoxesList.Add(docBox);
                    continue;
                }

                // No not-migrating list is passed, so collisions only queue the requested box in
                // autoSettedBoxes.
                var subOpRes = AutoGenerateMergeBatchCollect(docBox, machineDocboxes, autoSettedBoxes);
                if (subOpRes != null)
                {
                    if ((int)subOpRes.Reason == (int)OperationStatusInfo.DocumentBoxImportDocDataFailedDueDuplicatedNumber)
                    {
                        docBox.Number = 0;
                        questionableBoxesList.Add(docBox);
                    }
                    else
                    {
                        resultList.Add(subOpRes);
                    }
                }
            }

            // Every colliding box gets number 0 and a Success entry here. The creation attempt
            // happens in the final pass and may add a second entry for the same box.
            foreach (var box in autoSettedBoxes)
            {
                var result = OperationStatusInfo.Success;

                try
                {
                    box.Number = 0;
                    questionableBoxesList.Add(box);
                }
                catch (DocBoxControllerException ex)
                {
                    _logger.LogError($"AddBox() exception occurs using smart merge {ex}");

                    result = ex.StatusInfo;
                }
                catch (Exception ex)
                {
                    _logger.LogError($"AddBox() exception occurs using auto generate {ex}");

                    result = OperationStatusInfo.ErrorUnknown;
                }

                resultList.Add(new SubOperationDetailedJSONResult()
                {
                    Reason = result,
                    Type = SubOperationType.DocumentBoxAkuseSubOperation,
                    Result = result == OperationStatusInfo.Success ? OperationStatus.Completed : OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), box.Type),
                    Value = box.Name
                });
            }

            // Runs against the original snapshot. Zero-numbered boxes collide only with a device
            // box numbered 0 of the same kind, which yields null and is dropped.
            resultList.AddRange(questionableBoxesList.Select(delegate (DocumentBoxModel.DocumentBox docBox)
            {
                return AutoGenerateMergeBatchCollect(docBox, machineDocboxes, autoSettedBoxes);
            }).Where(opr => opr != null));

            return resultList;
        }

        /// <summary>
        /// Looks for a device box with the same number and kind in the snapshot. If none is found
        /// the box is created and true is returned. Otherwise both boxes are queued in the non-null
        /// lists and false is returned, and nothing on the device changes.
        /// </summary>
        private bool CheckIfBoxAdded(DocumentBoxModel.DocumentBox docBox, BoxListValue existsBoxValues, List<DocumentBoxModel.DocumentBox> batchAutoGenerated, List<BoxValue> batchNotMigratingBoxes)
        {
            var deviceBoxValye = existsBoxValues.Boxes.FirstOrDefault(b => b.BoxNumber == docBox.Number && b.BoxType == ModelConverter.GetBoxKind(docBox.Type));

            if (deviceBoxValye == null)
            {
                AddBox(ModelConverter.DocumentBoxToBoxValue(docBox));

                return true;
            }
            else
            {
                // These lists may be null. A null list simply skips that queueing.
                batchNotMigratingBoxes?.Add(deviceBoxValye);
                batchAutoGenerated?.Add(docBox);
            }

            return false;
        }

        private void AddBox(BoxValue boxValue)
        {
            // The number is passed as its string form to the overload that calls createBox.
            AddBox(boxValue.BoxNumber.ToString(), boxValue);
        }

        private void AddBox(string number, BoxValue boxValue)
        {
            // A stored password is first unprotected with ProtectionService. If that throws, the
            // static DES helper is tried, and an exception from the helper goes up to the caller's
            // catch.
            if (!string.IsNullOrEmpty(boxValue.BoxPassword))
            {
                var boxPasswordDecrypt = "";
                try
                {
                    boxPasswordDecrypt = VELRITIX.AccessDevice.DeviceController.Core.Security.Protection.ProtectionService.Instance.PasswordProtector.Unprotect(boxValue.BoxPassword);
                }
                catch (Exception)
                {
                    boxPasswordDecrypt = _privateDesEncryption.Unprotect(boxValue.BoxPassword);
                }

                // Only a non-empty decrypted value replaces the password, so the BoxValue is
                // changed in place. An empty result leaves the stored value as it was.
                if (!string.IsNullOrEmpty(boxPasswordDecrypt))
                {
                    boxValue.BoxPassword = boxPasswordDecrypt;
                }
            }

            // Creates the box with the given number. The box name is passed in two argument
            // positions, and a controller exception goes up to the calling merge step, which
            // records it as a failed sub-result.
            boxController.createBox(boxValue.BoxType, boxValue.BoxName, boxValue.BoxName, number, boxValue.BoxOwner, boxValue.BoxPermission, boxValue.BoxPassword,
                boxValue.BoxFileDeletion, boxValue.BoxCapacity, boxValue.OverWrite, boxValue.BoxOwnerType, boxValue.SubAddress, boxValue.BoxDeleteAfterPrint,
                boxValue.BoxDeleteAfterPrintSpecified, boxValue.NWDomain);
        }
    }
}
