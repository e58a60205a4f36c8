/*
 * Applies a requested document box configuration to one device and reports one sub-result per box.
 * Handle parses the JSON parameters, checks which box types the device supports, sorts the
 * requested boxes by number and picks FullOvewrite, SmartMerge or AutoGenerate from the merging
 * option. Each mode reads the device's box list, removes boxes where it needs to, and creates or
 * modifies the rest through the AddBox and ModifyOrAddBox overloads. Boxes with number 0, and
 * boxes whose number is already taken, are gathered and created in a second pass with number 0.
 * Pending temporary files are then imported, and all sub-results are folded into one overall
 * status, so a single failed entry makes the whole operation fail.
 */
using System;
using System.Collections.Generic;
using System.Linq;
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
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Worker.Base.Models;
using Microsoft.Extensions.Logging;
using LogProtector = OBROVIK.Utility.Common.Security.LogProtector;
using VELRITIX.AccessDevice.DeviceController.Core.Security.Protection;
using OBROVIK.Utility.Communication.Helpers;
using System.Threading;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.Ioc;


namespace VELRITIX.Worker.DocumentBox.Handlers
{
    /// <summary>
    ///     Task handler for adding document box to device.
    /// </summary>
    internal class MergeDocumentBoxTaskHandler : DocumentBoxTaskHandler
    {
        /// <summary>
        /// Name of the sub-result for the temporary-file import step. It is used for both the
        /// success entry and the failure entry built in ImportResult.
        /// </summary>
        private const string IMPORT_DOCUMENT_DATA = "ImportDocumentData";
        /// <summary>
        /// Prefix added to a normalized failure item name in ImportResult before it is parsed as an
        /// OperationStatusInfo member name.
        /// </summary>
        private const string DOCUMENT_BOX_PREFIX = "DocumentBox_";

        /// <summary>
        /// The logger is resolved from the IoC container when each handler instance is created, not
        /// passed in through the constructor.
        /// </summary>
        private readonly ILogger<MergeDocumentBoxTaskHandler> _logger = IoC.Instance()
            .Get<ILogger<MergeDocumentBoxTaskHandler>>();
        /// <summary>
        /// A single static instance shared by all handlers. AddBox(string, BoxValue) falls back to
        /// it only when the protection service throws while unprotecting a box password.
        /// </summary>
        private static EncryptionDesHelper decryptor = new EncryptionDesHelper(false);

        /// <summary>
        /// Passes all collaborators to the base handler unchanged; Controller, DeviceId and
        /// UpdateProgress used below come from there.
        /// </summary>
        public MergeDocumentBoxTaskHandler(string deviceId, DeviceAdaptorParams device,
            IDocumentBoxController controller, IDeviceController deviceController,
            IDocumentBoxDataAccess dataAccess, Action<OperationProgressState> updateProgress)
            : base(deviceId, device,
                controller, deviceController, dataAccess, updateProgress)
        {
        }

        /// <summary>
        /// Returns a failed result, without throwing, for null input, no supported types, an
        /// unknown merging option or any exception. Only a run with no failed sub-result returns
        /// Success with NoError.
        /// </summary>
        public override OperationExecutionResult Handle(string parameters)
        {
            _logger.LogDebug("Adding items for device: " + LogProtector.Hash(DeviceId));
            // A missing or unparsable payload is expected to give a null info, which the next
            // check reports as ObjectNull.
            var info = JsonHelpers.CreateFromJsonString<DocumentBoxConfigurationInfo>(parameters);

            // Both a null payload and a payload with no Boxes list end here. IgnoreRetrySettings
            // is set because retrying the same parameters cannot change this result.
            if (info?.Boxes == null)
            {
                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Failure,
                    OperationOutputResult = new OperationDetailedJSONResult()
                    {
                        AdditionalParams = new Dictionary<string, string> { { "Result", "Address book info is null for device: " + DeviceId } }
                    },
                    StatusInfo = OperationStatusInfo.ObjectNull,
                    IgnoreRetrySettings = true,
                    ContinueTargetExecutionChain = true
                };
            }

            // Progress is reported only after the input is validated, so an early rejection never
            // reports 20.
            UpdateProgress(OperationProgressState._20);

            try
            {
                // A device that reports no supported box types is rejected as NotSupported before
                // any box is touched. No retry is requested, because the device itself rules out
                // the operation.
                var supportedTypes = GetSupportedBoxTypes();

                if (supportedTypes == null || !supportedTypes.Any())
                {
                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failure,
                        OperationOutputResult = new OperationDetailedJSONResult()
                        {
                            AdditionalParams =
                                new Dictionary<string, string> { { "Result", "Adding was failed: " + DeviceId } }
                        },
                        StatusInfo = OperationStatusInfo.NotSupported,
                        IgnoreRetrySettings = true,
                        ContinueTargetExecutionChain = true
                    };
                }

                // OrderBy is lazy, so the sort runs whenever a mode enumerates Boxes. Boxes with
                // number 0 sort first: for numbers 3, 0 and 1 the order becomes 0, 1, 3. This sets
                // the order in which boxes are processed and results are listed.
                info.Boxes = info.Boxes.OrderBy(x => x.Number);

                // Null here means the merging option matched none of the three modes handled in
                // MergeBoxes. That case is reported as NotImplemented and, unlike the checks
                // above, does not set IgnoreRetrySettings.
                var operationResult = MergeBoxes(info, supportedTypes);

                if (operationResult == null)
                {
                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failure,
                        OperationOutputResult = new OperationDetailedJSONResult()
                        {
                            AdditionalParams =
                                new Dictionary<string, string> { { "Result", "Adding was failed: " + DeviceId } }
                        },
                        StatusInfo = OperationStatusInfo.NotImplemented,
                        ContinueTargetExecutionChain = true
                    };
                }


                // Runs after the boxes are merged, so imported document data lands in the box
                // layout that now exists on the device. Its sub-result is added to the same list,
                // so a failed import also fails the whole operation.
                if (Controller.AreTempFilesExisting())
                {
                    var importDocumentData = Controller.ImportDocumentBoxData();
                    var importResult = ImportResult(importDocumentData);

                    operationResult.Add(importResult);
                }

                // Evaluated lazily. Any() and First() each scan the list again, and the first
                // failed entry in list order supplies the overall StatusInfo.
                var failed = operationResult.Where(o => o.Result == OperationStatus.Failed);

                if (failed.Any())
                {
                    return new OperationExecutionResult()
                    {
                        Status = OperationExecutionStatus.Failure,
                        OperationOutputResult = new OperationDetailedJSONResult()
                        {
                            SubOperation = operationResult
                        },
                        StatusInfo = failed.First().Reason,
                        ContinueTargetExecutionChain = true
                    };
                }

                return new OperationExecutionResult()
                {
                    Status = OperationExecutionStatus.Success,
                    StatusInfo = OperationStatusInfo.NoError,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        SubOperation = operationResult
                    }
                };
            }
            catch (DocBoxControllerException exception)
            {
                // A controller exception carries its own StatusInfo, which is passed through. Any
                // other exception is mapped to the generic Fail status in the next handler.
                _logger.LogError($"Exception caught during getting of password protected document box. Exception: {exception}");

                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failure,
                    OperationOutputResult = new OperationDetailedJSONResult()
                    {
                        AdditionalParams =
                            new Dictionary<string, string> { { "Result", "Adding was failed: " + DeviceId } }
                    },
                    StatusInfo = exception.StatusInfo,
                    ContinueTargetExecutionChain = true
                };
            }
            catch (Exception exception)
            {
                _logger.LogError($"Exception caught during getting of password protected document box. Exception: {exception}");

                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failure,
                    OperationOutputResult = new OperationDetailedJSONResult()
                    {
                        AdditionalParams =
                            new Dictionary<string, string> { { "Result", "Adding was failed: " + DeviceId } }
                    },
                    StatusInfo = OperationStatusInfo.Fail,
                    ContinueTargetExecutionChain = true
                };
            }
        }

        /// <summary>
        /// Returns null only for a merging option outside the three cases. FullOvewrite receives a
        /// list copy because it removes entries from the list in place.
        /// </summary>
        private List<SubOperationDetailedJSONResult> MergeBoxes(DocumentBoxConfigurationInfo info, IEnumerable<BoxType> supportedTypes)
        {
            switch (info.MergingOptions)
            {
                case MergingOptions.FullOverwrite:
                    return FullOvewrite(info.Boxes.ToList(), supportedTypes, info.OverwritableTypes);

                case MergingOptions.SmartMerge:
                    return SmartMerge(info.Boxes, supportedTypes);

                case MergingOptions.AutoGenerate:
                    return AutoGenerate(info.Boxes, supportedTypes);

                default: return null;
            }
        }

        /// <summary>
        /// Item1 is the import success flag. Item2 is an optional item name that is turned into a
        /// more specific failure reason.
        /// </summary>
        private SubOperationDetailedJSONResult ImportResult(Tuple<bool, string> import)
        {
            var importResult = import.Item1;
            var importedItem = import.Item2;

            OperationStatusInfo reason;
            // Stays 0 when no item name is given, so the failure entry then carries the
            // OperationStatusInfo value whose underlying number is 0.
            Int32 value = 0;

            if (importResult)
            {
                return new SubOperationDetailedJSONResult()
                {
                    Reason = OperationStatusInfo.NoError,
                    Type = SubOperationType.DocumentBox_DocumentBoxData,
                    Result = OperationStatus.Success,
                    Name = IMPORT_DOCUMENT_DATA
                };
            }
            else
            {
                // Normalizes the item name into an enum member name. For example, "ABC_DEF"
                // becomes "abc def", then "Abc Def" in the current thread's culture, then
                // "DocumentBox_AbcDef".
                if (importedItem != null)
                {
                    importedItem = Thread.CurrentThread.CurrentCulture.TextInfo.ToTitleCase(importedItem.Replace("_", " ").ToLower());
                    importedItem = DOCUMENT_BOX_PREFIX + importedItem.Replace(" ", string.Empty);
                    // The parse result is ignored. When parsing fails, reason holds the enum's
                    // zero value. A reason equal to NoError is then changed to FailedUnknown, so a
                    // failed import is never reported with NoError from a parsed name.
                    Enum.TryParse(importedItem, out reason);

                    if (reason == OperationStatusInfo.NoError)
                    {
                        reason = OperationStatusInfo.FailedUnknown;
                    }

                    value = (int)reason;
                }

                return new SubOperationDetailedJSONResult()
                {
                    Reason = (OperationStatusInfo)value,
                    Type = SubOperationType.DocumentBox_DocumentBoxData,
                    Result = OperationStatus.Failed,
                    Name = IMPORT_DOCUMENT_DATA
                };
            }
        }

        /// <summary>
        /// Removes every device box of an overwritable type, then creates the requested boxes of
        /// those types. Requested boxes of any other type are dropped here and get no sub-result at
        /// all.
        /// </summary>
        private List<SubOperationDetailedJSONResult> FullOvewrite(List<Utility.DomainModel.DocumentBox.DocumentBox> boxes, IEnumerable<BoxType> supportedTypes, IEnumerable<BoxType> overwritableTypes)
        {
            boxes = boxes.Where(x => overwritableTypes.Contains(x.Type)).ToList();

            var getBoxListValueContainer = Controller.getBoxList();
            bool isSubAddressSupported = IsSubAddressSupported();
            // Only device boxes whose kind, converted to a BoxType, is in overwritableTypes are
            // force-removed. All other device boxes are left in place.
            BoxListValue container = new BoxListValue(getBoxListValueContainer.Boxes.Where(x => overwritableTypes.Contains(ModelConverter.GetBoxType(x.BoxType, isSubAddressSupported))).ToList());
            var removed = Controller.forceRemoveAllBox(container);

            var result = new List<SubOperationDetailedJSONResult>();

            var autoGeneratedBoxes = new List<Utility.DomainModel.DocumentBox.DocumentBox>();

            // WasNotRemoved treats entries in RemoveInfo as boxes still on the device. Requested
            // boxes whose number appears there are moved to the second pass.
            var removedBoxIds = removed.RemoveInfo;
            // Iterates backwards so that removing index i does not shift entries not yet visited.
            // For numbers [0, 5, 7] with 7 listed in RemoveInfo, the second-pass list becomes [7,
            // 0], and only 5 is created in the first pass.
            for (int i = boxes.Count - 1; i >= 0; i--)
            {
                if (boxes[i].Number == 0)
                {
                    autoGeneratedBoxes.Add(boxes[i]);
                    boxes.Remove(boxes[i]);
                }
                else if (removedBoxIds != null && removedBoxIds.Any(b => b.BoxBaseInfo.BoxNumber == boxes[i].Number.ToString()))
                {
                    autoGeneratedBoxes.Add(boxes[i]);
                    boxes.Remove(boxes[i]);
                }

            }

            // Boxes with fixed numbers are created first, so their numbers are taken before any
            // box created with number 0.
            AddBox(result, supportedTypes, boxes, removed);

            if (autoGeneratedBoxes.Any())
            {
                // The second pass goes through the same per-box AddBox, which sets Number to 0
                // when the number and kind still match an entry in RemoveInfo.
                AddBox(result, supportedTypes, autoGeneratedBoxes, removed);
            }

            return result;
        }

        /// <summary>
        /// Adds one sub-result per box in order. Unsupported types get a NotSupported failure entry
        /// and are never sent to the device.
        /// </summary>
        private void AddBox(List<SubOperationDetailedJSONResult> output, IEnumerable<Utility.DomainModel.DocumentBox.Enums.BoxType> supportedTypes, List<Utility.DomainModel.DocumentBox.DocumentBox> boxes, BOX_REMOVED_LIST nonRemovedBoxes)
        {
            foreach (var box in boxes)
            {
                if (!supportedTypes.Contains(box.Type))
                {
                    output.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.NotSupported,
                        Type = SubOperationType.DocumentBox_DocumentBoxUnit,
                        Result = OperationStatus.Failed,
                        Name = Enum.GetName(typeof(BoxType), box.Type),
                        Value = box.Name
                    });
                    continue;
                }

                output.Add(AddBox(box, nonRemovedBoxes));
            }
        }

        /// <summary>
        /// Keeps existing device boxes and creates requested boxes at free numbers. Device boxes
        /// that share a number and kind with a requested box are removed and replaced. Requested
        /// boxes that cannot get their number are created with number 0 at the end.
        /// </summary>
        private List<SubOperationDetailedJSONResult> SmartMerge(IEnumerable<Utility.DomainModel.DocumentBox.DocumentBox> boxes, IEnumerable<BoxType> supportedTypes)
        {
            // This box list is read once and used for every conflict check below. Boxes created
            // during this call are not in it.
            var container = Controller.getBoxList();

            var conflictedBoxes = new List<Utility.DomainModel.DocumentBox.DocumentBox>();
            var boxesToRemove = new List<BoxValue>();

            var autoGeneratedBoxes = new List<Utility.DomainModel.DocumentBox.DocumentBox>();

            var result = new List<SubOperationDetailedJSONResult>();

            foreach (var box in boxes)
            {
                if (!supportedTypes.Contains(box.Type))
                {
                    result.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.NotSupported,
                        Type = SubOperationType.DocumentBox_DocumentBoxUnit,
                        Result = OperationStatus.Failed,
                        Name = Enum.GetName(typeof(BoxType), box.Type),
                        Value = box.Name
                    });
                    continue;
                }

                // Boxes without a number are held back until every numbered box has taken its
                // number.
                if (box.Number == 0)
                {
                    autoGeneratedBoxes.Add(box);
                    continue;
                }

                // Passing boxesToRemove makes TryAddBox schedule each conflicting device box for
                // removal and record the requested box in conflictedBoxes. In that case it returns
                // null and nothing is added to the results yet.
                var modifyResult = ModifyOrAddBox(box, container, conflictedBoxes, boxesToRemove);
                if (modifyResult != null)
                {
                    // A NotAvailable failure for a fixed number is not reported. Instead the box
                    // is retried with number 0 in the final pass.
                    if (modifyResult.Reason == OperationStatusInfo.NotAvailable)
                    {
                        box.Number = 0;
                        autoGeneratedBoxes.Add(box);
                    }
                    else
                    {
                        result.Add(modifyResult);
                    }
                }
            }

            // All conflicting device boxes are removed in one call, and only after the loop has
            // finished, so the conflict checks all run against the original list.
            var removed = Controller.forceRemoveAllBox(new BoxListValue(boxesToRemove));

            // Each conflicting box is created at its requested number once its old box is gone. If
            // RemoveInfo still shows a box with the same number and kind, the requested box moves
            // to the final pass with number 0 instead.
            foreach (var conflicted in conflictedBoxes)
            {
                var status = OperationStatusInfo.NoError;

                try
                {
                    if (WasNotRemoved(conflicted, removed))
                    {
                        conflicted.Number = 0;
                        autoGeneratedBoxes.Add(conflicted);
                    }
                    else
                    {
                        AddBox(ModelConverter.DocumentBoxToBoxValue(documentBox: conflicted));
                    }
                }
                catch (DocBoxControllerException exception)
                {
                    _logger.LogError($"AddBox() exception occurs using smart merge {exception}");
                    status = exception.StatusInfo;
                }
                catch (Exception exception)
                {
                    _logger.LogError($"AddBox() exception occurs using smart merge {exception}");
                    status = OperationStatusInfo.Fail;
                }

                result.Add(new SubOperationDetailedJSONResult()
                {
                    Reason = status,
                    Type = SubOperationType.DocumentBox_DocumentBoxUnit,
                    Result = status == OperationStatusInfo.NoError ? OperationStatus.Success : OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), conflicted.Type),
                    Value = conflicted.Name
                });
            }

            // Final pass for numberless boxes. It uses the box list read at the start of this
            // method, and null results are discarded.
            result.AddRange(autoGeneratedBoxes.Select(box => ModifyOrAddBox(box, container, conflictedBoxes, boxesToRemove)).Where(result => result != null));

            return result;
        }

        /// <summary>
        /// Like SmartMerge but never removes device boxes. A requested box whose number and kind
        /// are already taken is always created with number 0 instead of replacing the device box.
        /// </summary>
        private List<SubOperationDetailedJSONResult> AutoGenerate(IEnumerable<Utility.DomainModel.DocumentBox.DocumentBox> boxes, IEnumerable<Utility.DomainModel.DocumentBox.Enums.BoxType> supportedTypes)
        {
            var container = Controller.getBoxList();

            var conflictedBoxes = new List<Utility.DomainModel.DocumentBox.DocumentBox>();

            var result = new List<SubOperationDetailedJSONResult>();

            var autoGeneratedBoxes = new List<Utility.DomainModel.DocumentBox.DocumentBox>();

            foreach (var box in boxes)
            {
                if (!supportedTypes.Contains(box.Type))
                {
                    result.Add(new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.NotSupported,
                        Type = SubOperationType.DocumentBox_DocumentBoxUnit,
                        Result = OperationStatus.Failed,
                        Name = Enum.GetName(typeof(BoxType), box.Type),
                        Value = box.Name
                    });
                    continue;
                }

                if (box.Number == 0)
                {
                    autoGeneratedBoxes.Add(box);
                    continue;
                }

                // boxesToRemove is omitted, so TryAddBox records the conflict in conflictedBoxes
                // without scheduling any removal.
                var modifyResult = ModifyOrAddBox(box, container, conflictedBoxes);
                if (modifyResult != null)
                {
                    if (modifyResult.Reason == OperationStatusInfo.NotAvailable)
                    {
                        box.Number = 0;
                        autoGeneratedBoxes.Add(box);
                    }
                    else
                    {
                        result.Add(modifyResult);
                    }
                }
            }

            // Each conflicting box gets number 0 and joins the final pass, and an entry for it is
            // added here first.
            foreach (var conflicted in conflictedBoxes)
            {
                var status = OperationStatusInfo.NoError;

                try
                {
                    conflicted.Number = 0;
                    autoGeneratedBoxes.Add(conflicted);
                }
                catch (DocBoxControllerException exception)
                {
                    _logger.LogError($"AddBox() exception occurs using smart merge {exception}");
                    status = exception.StatusInfo;
                }
                catch (Exception exception)
                {
                    _logger.LogError($"AddBox() exception occurs using auto generate {exception}");
                    status = OperationStatusInfo.Fail;
                }

                result.Add(new SubOperationDetailedJSONResult()
                {
                    Reason = status,
                    Type = SubOperationType.DocumentBox_DocumentBoxUnit,
                    Result = status == OperationStatusInfo.NoError ? OperationStatus.Success : OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), conflicted.Type),
                    Value = conflicted.Name
                });
            }

            // Final pass for boxes with number 0. Entries for boxes that TryAddBox reports as
            // conflicting yield null and are left out.
            result.AddRange(autoGeneratedBoxes.Select(box => ModifyOrAddBox(box, container, conflictedBoxes)).Where(result => result != null));

            return result;
        }

        /// <summary>
        /// Creates one box and turns the outcome into a sub-result. Controller exceptions keep
        /// their StatusInfo, and any other exception becomes Fail.
        /// </summary>
        private SubOperationDetailedJSONResult AddBox(Utility.DomainModel.DocumentBox.DocumentBox box, BOX_REMOVED_LIST nonRemovedBoxes)
        {
            try
            {
                // Fax send reservation boxes are sent as polling boxes through modifyFaxSendBox
                // and skip the RemoveInfo check entirely.
                if (box.Type == BoxType.FaxSendReservation)
                {
                    AddBox(ModelConverter.DocumentBoxToPollingBoxValue(box));
                }
                else
                {
                    // If the device still has a box with this number and kind, the number is reset
                    // to 0. The box is then created without a fixed number instead of clashing
                    // with the existing box.
                    if (WasNotRemoved(box, nonRemovedBoxes))
                    {
                        box.Number = 0;
                    }

                    AddBox(ModelConverter.DocumentBoxToBoxValue(box));
                }

                return new SubOperationDetailedJSONResult()
                {
                    Reason = OperationStatusInfo.NoError,
                    Type = SubOperationType.DocumentBox_DocumentBoxUnit,
                    Result = OperationStatus.Success,
                    Name = Enum.GetName(typeof(BoxType), box.Type),
                    Value = box.Name
                };
            }
            catch (DocBoxControllerException exception)
            {
                _logger.LogError($"AddBox() exception occurs {exception}");

                return new SubOperationDetailedJSONResult()
                {
                    Reason = exception.StatusInfo,
                    Type = SubOperationType.DocumentBox_DocumentBoxUnit,
                    Result = OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), box.Type),
                    Value = box.Name
                };
            }
            catch (Exception exception)
            {
                _logger.LogError($"AddBox() exception occurs {exception}");
                return new SubOperationDetailedJSONResult()
                {
                    Reason = OperationStatusInfo.Fail,
                    Type = SubOperationType.DocumentBox_DocumentBoxUnit,
                    Result = OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), box.Type),
                    Value = box.Name
                };
            }
        }

        /// <summary>
        /// True only when RemoveInfo is present and one of its entries has both the box's number,
        /// compared as a string, and the box kind mapped from its type. A matching number with a
        /// different kind does not count.
        /// </summary>
        private bool WasNotRemoved(Utility.DomainModel.DocumentBox.DocumentBox box, BOX_REMOVED_LIST nonRemovedBoxes)
        {
            return nonRemovedBoxes.RemoveInfo != null
                && nonRemovedBoxes.RemoveInfo.Any(x => x.BoxBaseInfo.BoxNumber == box.Number.ToString()
                                                    && x.BoxBaseInfo.BoxKind == ModelConverter.GetBoxKind(box.Type));
        }

        private void AddBox(PollingBoxValue box)
        {
            Controller.modifyFaxSendBox(BoxKind.POLLING_BOX, box);
        }

        /// <summary>
        /// Uses the box's own number, turned into a string, as the number passed to createBox.
        /// </summary>
        private void AddBox(BoxValue box)
        {
            AddBox(box.BoxNumber.ToString(), box);
        }

        private void AddBox(string number, BoxValue box)
        {
            // A stored password is unprotected before creation. The protection service is tried
            // first, and the static DES helper is used only if that call throws.
            if (!string.IsNullOrEmpty(box.BoxPassword))
            {
                string password = "";
                try
                {
                    password = ProtectionService.Instance.PasswordProtector.Unprotect(box.BoxPassword);
                }
                catch (Exception)
                {
                    password = decryptor.Unprotect(box.BoxPassword);
                }                               
                // An empty unprotect result leaves the stored password unchanged, so createBox
                // then receives the original value.
                if (!string.IsNullOrEmpty(password))
                {
                    box.BoxPassword = password;
                }
            }

            // BoxName is passed for both the second and third arguments of createBox.
            Controller.createBox(box.BoxType, box.BoxName, box.BoxName, number, box.BoxOwner, box.BoxPermission,
              box.BoxPassword, box.BoxFileDeletion, box.BoxCapacity, box.OverWrite,
              box.BoxOwnerType, box.SubAddress,
              box.BoxDeleteAfterPrint, box.BoxDeleteAfterPrintSpecified, box.NWDomain);
        }

        /// <summary>
        /// Returns a success entry when the box was modified or created, a failure entry when the
        /// controller throws, and null when TryAddBox found a conflict. Callers treat null as
        /// "handled later" and leave it out of the results.
        /// </summary>
        private SubOperationDetailedJSONResult ModifyOrAddBox(Utility.DomainModel.DocumentBox.DocumentBox box, BoxListValue container, List<Utility.DomainModel.DocumentBox.DocumentBox> conflictedBoxes, List<BoxValue> boxesToRemove = null)
        {
            var isPolling = false;

            try
            {
                if (box.Type == BoxType.FaxSendReservation)
                {
                    // Set before the call, so a failure while modifying a polling box is reported
                    // with the modify sub-operation type instead of the unit type.
                    isPolling = true;
                    ModifyBox(ModelConverter.DocumentBoxToPollingBoxValue(box));
                    return new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.NoError,
                        Type = SubOperationType.DocumentBox_DocumentBoxUnit,
                        Result = OperationStatus.Success,
                        Name = Enum.GetName(typeof(BoxType), box.Type),
                        Value = box.Name
                    };
                }

                if (TryAddBox(box, container, conflictedBoxes, boxesToRemove))
                {
                    return new SubOperationDetailedJSONResult()
                    {
                        Reason = OperationStatusInfo.NoError,
                        Type = SubOperationType.DocumentBox_DocumentBoxUnit,
                        Result = OperationStatus.Success,
                        Name = Enum.GetName(typeof(BoxType), box.Type),
                        Value = box.Name
                    };
                }

                return null;
            }
            catch (DocBoxControllerException exception)
            {
                _logger.LogError($"AddBox() exception occurs {exception}");

                return new SubOperationDetailedJSONResult()
                {
                    Reason = exception.StatusInfo,
                    Type = isPolling ? SubOperationType.DocumentBox_ModifyDocumentBoxUnit : SubOperationType.DocumentBox_DocumentBoxUnit,
                    Result = OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), box.Type),
                    Value = box.Name
                };
            }
            catch (Exception exception)
            {
                _logger.LogError($"AddBox() exception occurs {exception}");
                return new SubOperationDetailedJSONResult()
                {
                    Reason = OperationStatusInfo.Fail,
                    Type = isPolling ? SubOperationType.DocumentBox_ModifyDocumentBoxUnit : SubOperationType.DocumentBox_DocumentBoxUnit,
                    Result = OperationStatus.Failed,
                    Name = Enum.GetName(typeof(BoxType), box.Type),
                    Value = box.Name
                };
            }
        }

        private void ModifyBox(PollingBoxValue box)
        {
            Controller.modifyFaxSendBox(BoxKind.POLLING_BOX, box);
        }

        /// <summary>
        /// Looks up a device box with the same number and the kind mapped from the requested type.
        /// It creates the box only when no such box exists and returns true. Otherwise it records
        /// the conflict and returns false without calling the device.
        /// </summary>
        private bool TryAddBox(Utility.DomainModel.DocumentBox.DocumentBox box, BoxListValue container, List<Utility.DomainModel.DocumentBox.DocumentBox> conflictedBoxes, List<BoxValue> boxesToRemove = null)
        {
            var conflicted = container.Boxes.FirstOrDefault(x => x.BoxNumber == box.Number
                                                             && x.BoxType == ModelConverter.GetBoxKind(box.Type));

            if (conflicted == null)
            {
                AddBox(ModelConverter.DocumentBoxToBoxValue(box));
                return true;
            }

            conflictedBoxes.Add(box);
            // When boxesToRemove is null, as in AutoGenerate, only the conflict is recorded and
            // the device box is kept.
            boxesToRemove?.Add(conflicted);
            return false;
        }
    }
}
