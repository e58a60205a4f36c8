/*
 * Applies a submitted set of document box changes to a device and reports one result entry per
 * box. Handle parses the JSON parameters into edited, deleted and added items and runs updates,
 * then deletions, then additions, each appending to one shared output list. Additions and updates
 * call the controller once per box and turn any exception into an Error entry, so one failing box
 * does not stop the rest. Deletions go to the controller as a single batch, whose per-box report
 * is mapped to status codes. The overall result is Failed with the first error's reason if any
 * entry is an Error, otherwise Completed.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.DocumentBoxController.Exceptions;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using Microsoft.Extensions.Logging;

using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Worker.Base.Models;

using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Resources.Common.Device;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;

using OBROVIK.Utility.Common.Security;

namespace VELRITIX.Worker.DocumentBox.Handlers
{
    /// <summary>
    /// Provides functionalities for submit documentbox.
    /// </summary>
    internal class SubmitDocumentBoxTaskHandler : DocumentBoxTaskHandler
	{
        /// <summary>
        /// The logger is resolved from the IoC container when the handler is constructed rather
        /// than passed in.
        /// </summary>
        private readonly ILogger<SubmitDocumentBoxTaskHandler> _logger = IoC.Instance().Get<ILogger<SubmitDocumentBoxTaskHandler>>();
        
        /// <summary>
        /// Initializes a new instance of the class.
        /// </summary>
        /// <param name="deviceId">The device identifier.</param>
        /// <param name="device">The device.</param>
        /// <param name="controller">The Controller</param>
        /// <param name="deviceController">The deviceController</param>
        /// <param name="dataAccess">The documentbox dataAccess</param>
        public SubmitDocumentBoxTaskHandler(string deviceId, DeviceAdaptorParams device, IDocumentBoxController controller, IDeviceController deviceController, IDocumentBoxDataAccess dataAccess, Action<OperationProgressState> updateProgress)
            : base(deviceId, device, controller, deviceController, dataAccess, updateProgress)
        {
        }

        /// <summary>
        /// Returns one OperationExecutionResult that carries every per-box entry, whether the
        /// operation completed or failed.
        /// </summary>
        public override OperationExecutionResult Handle(string parameters)
        {
            // The device identifier is hashed by LogProtector before it reaches the log.
            this._logger.LogDebug("Submitting documentbox for device: " + LogProtector.Hash(DeviceId));
            UpdateProgress(OperationProgressState.InProgress);
            // A null list in the parsed data means that kind of change is skipped and produces no
            // entries.
            var subMittingData = JsonHelpers.CreateFromJsonString<SubmittingData>(parameters);
            var output = new List<SubOperationDetailedJSONResult>();

            // Entries are appended in this order, so the reported failure reason comes from the
            // earliest failing update, then deletion, then addition.
            UpdateBoxes(subMittingData, output);
            DeleteBoxes(subMittingData, output);
            AddBoxes(subMittingData, output);

            // A single Error entry fails the whole operation even when other boxes succeeded, and
            // all entries are still returned. For example, two updates that are Ok and one
            // addition failing with BackendError give Failed with StatusInfo BackendError and
            // three entries.
            var failure = output.Where(op => op.Result == OperationStatus.Error).FirstOrDefault();
            if (failure != null)
            {
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.Failed,
                    StatusInfo = failure.Reason,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        SubOperation = output
                    }
                };
            }
            
            return new OperationExecutionResult
            {
                Status = OperationExecutionStatus.Completed,
                StatusInfo = OperationStatusInfo.StatusOk,
                OperationOutputResult = new OperationDetailedJSONResult
                {
                    SubOperation = output
                }
            };
        }

        /// <summary>
        /// A null AddedItems adds nothing and writes no entries.
        /// </summary>
        protected void AddBoxes(SubmittingData data,
            List<SubOperationDetailedJSONResult> output)
        {
            if (data.AddedItems == null)
            {
                return;
            }
            AddBoxes(data.AddedItems, output);
        }

        protected void AddBoxes(IEnumerable<Utility.DomainModel.DocumentBox.DocumentBox> boxes,
            List<SubOperationDetailedJSONResult> output)
        {
            foreach (var box in boxes)
            {
                AddBox(box, output);
            }
        }

        /// <summary>
        /// Each box gets exactly one ItemCreation entry, named after its BoxType with the box name
        /// as the value. A successful add is Ok, a DocBoxControllerException keeps the controller's
        /// own StatusInfo, and any other exception becomes BackendError.
        /// </summary>
        protected void AddBox(Utility.DomainModel.DocumentBox.DocumentBox box,
            List<SubOperationDetailedJSONResult> output)
        {
            try
            {
                AddBox(ModelConverter.DocumentBoxToBoxValue(box));
                output.Add(new SubOperationDetailedJSONResult
                {
                    Reason = OperationStatusInfo.StatusOk,
                    Type = SubOperationType.ItemCreation,
                    Result = OperationStatus.Ok,
                    Name = Enum.GetName(typeof(BoxType), box.Type),
                    Value = box.Name
                });
            }
            catch (DocBoxControllerException ex)
            {
                _logger.LogError($"AddBox() exception occurs {ex}");
                output.Add(new SubOperationDetailedJSONResult
                {
                    Reason = ex.StatusInfo,
                    Type = SubOperationType.ItemCreation,
                    Result = OperationStatus.Error,
                    Name = Enum.GetName(typeof(BoxType), box.Type),
                    Value = box.Name
                });
            }
            catch (Exception ex)
            {
                _logger.LogError($"AddBox() exception occurs {ex}");
                output.Add(new SubOperationDetailedJSONResult
                {
                    Reason = OperationStatusInfo.BackendError,
                    Type = SubOperationType.ItemCreation,
                    Result = OperationStatus.Error,
                    Name = Enum.GetName(typeof(BoxType), box.Type),
                    Value = box.Name
                });
            }
        }

        /// <summary>
        /// Forwards the converted box fields to the controller's createBox, sending the box number
        /// as a string.
        /// </summary>
        protected void AddBox(BoxValue box)
        {
            
            Controller.createBox(box.BoxType, 
                box.BoxName, 
                box.BoxName,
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
                box.BoxDeleteAfterPrintSpecified,
                box.NWDomain);
        }

        /// <summary>
        /// A null EditedItems updates nothing and writes no entries.
        /// </summary>
        private void UpdateBoxes(SubmittingData data, List<SubOperationDetailedJSONResult> output)
        {
            if (data.EditedItems == null)
            {
                return;
            }
            UpdateBoxes(data.EditedItems, output);
        }

        private void UpdateBoxes(IEnumerable<Utility.DomainModel.DocumentBox.DocumentBox> boxes,
            List<SubOperationDetailedJSONResult> output)
        {
           
            foreach (var box in boxes)
            {
                UpdateBox(box, output);
            }
        }

        /// <summary>
        /// Each box gets exactly one ItemModification entry, built by the same success and
        /// exception rules as additions.
        /// </summary>
        private void UpdateBox(Utility.DomainModel.DocumentBox.DocumentBox box,
            List<SubOperationDetailedJSONResult> output)
        {
            try
            {
                // SendReceive boxes are modified through the fax polling path. Every other type
                // goes through modifyBox, which locates the existing box by its old number and old
                // password so that both can be changed.
                if (box.Type == BoxType.SendReceive)
                {
                    UpdateBox(ModelConverter.DocumentBoxToPollingBoxValue(box));
                }
                else
                {
                    UpdateBox(box.OldNumber,
                            box.OldPassword,
                            box.IsNewPassword,
                            ModelConverter.DocumentBoxToBoxValue(box));
                }
                    
                output.Add(new SubOperationDetailedJSONResult
                {
                    Reason = OperationStatusInfo.StatusOk,
                    Type = SubOperationType.ItemModification,
                    Result = OperationStatus.Ok,
                    Name = Enum.GetName(typeof(BoxType), box.Type),
                    Value = box.Name
                });
            }
            catch (DocBoxControllerException ex)
            {
                _logger.LogError($"UpdateBox() exception occurs {ex}");
                output.Add(new SubOperationDetailedJSONResult
                {
                    Reason = ex.StatusInfo,
                    Type = SubOperationType.ItemModification,
                    Result = OperationStatus.Error,
                    Name = Enum.GetName(typeof(BoxType), box.Type),
                    Value = box.Name
                });
            }
            catch (Exception ex)
            {
                _logger.LogError($"UpdateBox() exception occurs {ex}");
                output.Add(new SubOperationDetailedJSONResult
                {
                    Reason = OperationStatusInfo.BackendError,
                    Type = SubOperationType.ItemModification,
                    Result = OperationStatus.Error,
                    Name = Enum.GetName(typeof(BoxType), box.Type),
                    Value = box.Name
                });
            }
        }

        private void UpdateBox(PollingBoxValue box)
        {
            // The box kind passed to the controller is fixed here, whatever the converted box
            // holds.
            Controller.modifyFaxSendBox(BoxKind.FaxPollingStampedLocalSendReceiveBox, box);
        }
        
        private void UpdateBox(string number, string oldPassword, bool isPasswordChanged, BoxValue box)
        {
            // The old password arrives encrypted and is decrypted before it is sent to the device.
            // The new password is passed exactly as it comes out of the conversion.
            oldPassword = Encryptor.Decrypt(oldPassword);
            // IsNewPassword is turned into ChangePasswordFlg.Changed or NoChange for the device
            // call.
            Controller.modifyBox(box.BoxType,
                number,
                oldPassword,
                box.BoxName,
                box.BoxName,
                box.BoxNumber.ToString(),
                box.BoxOwner,
                box.BoxPermission,
                box.BoxPassword,
                isPasswordChanged ? ChangePasswordFlg.Changed : ChangePasswordFlg.NoChange,
                box.BoxFileDeletion,
                box.BoxCapacity, 
                box.OverWrite,
                box.BoxOwnerType,
                box.SubAddress,
                box.BoxDeleteAfterPrint,
                box.BoxDeleteAfterPrintSpecified,
                box.NWDomain);
        }

        /// <summary>
        /// A null DeletedItems removes nothing and writes no entries.
        /// </summary>
        protected void DeleteBoxes(SubmittingData data,
            List<SubOperationDetailedJSONResult> output)
        {
            if (data.DeletedItems == null)
            {
                return;
            }
            DeleteBoxes(data.DeletedItems, output);
        }
        
        protected void DeleteBoxes(IEnumerable<Utility.DomainModel.DocumentBox.DocumentBox> boxes,
            List<SubOperationDetailedJSONResult> output)
        {
            
            // An empty list returns before any device call, so no ItemRemove entries are produced.
            if (!boxes.Any())
            {
                return;
            }
            // All boxes are converted and removed in one controller call rather than one call per
            // box.
            DeleteBoxes(new BoxListValue(boxes.Select(ModelConverter.DocumentBoxToBoxValue).ToList()), output);
        }

        protected void DeleteBoxes(BoxListValue container,
            List<SubOperationDetailedJSONResult> output)
        {
            // Starts as StatusOk and is replaced only if removeBox throws.
            var operationStatus = OperationStatusInfo.StatusOk;

            // Created up front so RemoveInfo can still be read below when removeBox throws.
            BOX_REMOVED_LIST result = new BOX_REMOVED_LIST();
            try
            {
                result = Controller.removeBox(container);
            }
            catch (DocBoxControllerException ex)
            {
                _logger.LogError($"DeleteBoxes() exception occurs {ex}");
                operationStatus = ex.StatusInfo;
            }
            catch (Exception ex)
            {
                _logger.LogError($"DeleteBoxes() exception occurs {ex}");
                operationStatus = OperationStatusInfo.BackendError;
            }

            var allRemoveBoxes = new List<BoxValue>();
            // Keeps the outcome of the call itself, because operationStatus is reused for each
            // reported entry in the loop below.
            var callStatus = operationStatus;
            // Queried once for the whole batch and reused for every entry's type name.
            var subAddressModeSupported = IsSubAddressSupported();
            if (result.RemoveInfo != null)
            {
                foreach (var info in result.RemoveInfo)
                {
                    // Reset for each reported entry so an earlier entry's code does not carry
                    // over. Each listed RemoveResult code maps to a specific status, and several
                    // codes share BackendError.
                    operationStatus = OperationStatusInfo.StatusOk;
                    // A code not listed here leaves operationStatus at StatusOk.
                    switch (info.RemoveResult)
                    {
                        case "36":
                            operationStatus = OperationStatusInfo.BackendError;
                            break;
                        case "35":
                            operationStatus = OperationStatusInfo.FaxSendBoxError;
                            break;
                        case "6":
                            operationStatus = OperationStatusInfo.BackendError;
                            break;
                        case "2":
                            operationStatus = OperationStatusInfo.BackendDuplicateError;
                            break;
                        case "22":
                            operationStatus = OperationStatusInfo.FaxReceiveRealBoxNotDeleted;
                            break;
                        case "3":
                            operationStatus = OperationStatusInfo.BoxNotRecognized;
                            break;
                    }

                    // Links the device's report back to the requested box by comparing box numbers
                    // as strings.
                    var box = container.Boxes.Where(b => info.BoxBaseInfo.BoxNumber == b.BoxNumber.ToString()).FirstOrDefault();

                    // The entry is Ok only when the mapped status is StatusOk. Its type name comes
                    // from the BoxKind the device reported, mapped through GetBoxType with
                    // sub-address support.
                    output.Add(new SubOperationDetailedJSONResult
                    {
                        Reason = operationStatus,
                        Type = SubOperationType.ItemRemove,
                        Result = operationStatus == OperationStatusInfo.StatusOk 
                                    ? OperationStatus.Ok : OperationStatus.Error,
                        Name = Enum.GetName(typeof(BoxType),ModelConverter.GetBoxType(info.BoxBaseInfo.BoxKind, subAddressModeSupported)),
                        Value = box.BoxName
                    });

                    // Recorded so the Except below leaves only the boxes the device did not list.
                    allRemoveBoxes.Add(box);
                }
            }

            // These are the requested boxes that the device did not report in RemoveInfo (it
            // reports only the boxes it did not remove); they share the outcome of the call.
            var failBoxNumbers = container.Boxes.Except(allRemoveBoxes);
            // Suppose boxes 1, 2 and 3 are requested and RemoveInfo lists only box 2. Then boxes 1
            // and 3 get callStatus, which is Ok if the call returned normally. If removeBox threw
            // a non-controller exception and nothing was reported, all three get BackendError.
            foreach (var failBox in failBoxNumbers)
            {
                // Here the type name comes from the requested box's own BoxType, not from a device
                // report.
                output.Add(new SubOperationDetailedJSONResult
                {
                    Reason = callStatus,
                    Type = SubOperationType.ItemRemove,
                    Result = callStatus == OperationStatusInfo.StatusOk ? OperationStatus.Ok : OperationStatus.Error,
                    Name = Enum.GetName(typeof(BoxType), ModelConverter.GetBoxType(failBox.BoxType, subAddressModeSupported)),
                    Value = failBox.BoxName
                });
            }
        }
    }
}
