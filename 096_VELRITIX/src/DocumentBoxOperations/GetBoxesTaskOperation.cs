/*
 * Reads document boxes from the device and saves them through the data layer, either as a full
 * list or for a requested set of locked boxes. DocumentBoxOperationBase hides DocumentBoxHandler
 * members with versions that return other types. Its IsFaxOptionEnabled returns converted boxes,
 * and its HasFaxPollingBox returns domain names, read only when HasStampBox finds "Yes". Each box
 * not marked as needing a password is read again through GetBox, which logs in and retries when
 * the device reports an authentication failure. ApplyLockedBoxesOperation uses GetBox for the
 * boxes named in its JSON parameters.
 */
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;
using System;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.NetworkGroupsController;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.DomainModel.TaskManager;

namespace DocumentBoxOperations;

internal class DocumentBoxOperationBase : DocumentBoxHandler
{
    private readonly ILogger<DocumentBoxOperationBase> _logger = IoC.Instance().Get<ILogger<DocumentBoxOperationBase>>();

    public DocumentBoxOperationBase(string taskId, DeviceAdaptorParams adaptorParams, IDocumentBoxController saveDbController, IDocumentBoxController fileDownloadController, IDeviceController deviceController, IDocumentBoxDataAccess documentBoxDataAccess, Action<OperationProgressState> handleProgress)
        : base(taskId, adaptorParams, saveDbController, fileDownloadController, deviceController, documentBoxDataAccess, handleProgress) { }

    public override OperationExecutionResult Execute(string parameters)
    {
        try
        {
            // Both calls reach the hiding versions in this class. boxes is the converted box list
            // and orderedBoxes is the domain-name list, and they are saved together by
            // UpdateBoxes.
            var boxes = IsFaxOptionEnabled();
            var orderedBoxes = HasFaxPollingBox();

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

    protected new List<VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox> IsFaxOptionEnabled()
    {
        var deviceBoxes = boxController.getBoxList();
        // base.IsFaxOptionEnabled is DocumentBoxHandler's member, and its result becomes the
        // isPasswordRequired flag for every conversion.
        return ConvertBoxList(deviceBoxes, base.IsFaxOptionEnabled());
    }

    protected List<VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox> ConvertBoxList(BoxListValue deviceBoxes, bool isPasswordRequired)
    {
        var convertedBoxes = deviceBoxes.Boxes.Select(b => ConvertBox(b, isPasswordRequired)).ToList();

        var types = GetSupportedBoxTypes();
        // The polling box is always read as number "1". Its document count uses the number and
        // password the converter set on it, and it is added whatever its password setting.
        if (types.Contains(BoxType.Polling))
        {
            var pollingBox = ModelConverter.PollingBoxValueToDocumentBox(boxController.getBoxAttribute(BoxKind.Polling, "1"));
            pollingBox.FilesNumber = CountDocuments(new BoxValue()
            {
                BoxType = BoxKind.Polling,
                BoxNumber = pollingBox.Number,
                BoxPassword = pollingBox.Password
            });
            convertedBoxes.Add(pollingBox);
        }

        return convertedBoxes;
    }

    /// <summary>
    /// A box marked as needing a password is converted only from the copied list fields, with no
    /// device read and no document count. Any other box is read again through GetBox with its
    /// listed password, and that result replaces the shallow conversion.
    /// </summary>
    protected DocumentBox ConvertBox(BoxValue boxModel, bool isPasswordRequired)
    {
        var convertedModel = ModelConverter.BoxValueToDocumentBox(new BoxValue
        {
            BoxType = boxModel.BoxType,
            BoxNumber = boxModel.BoxNumber,
            BoxName = boxModel.BoxName,
            BoxPasswordRequired = boxModel.BoxPasswordRequired,
        }, isPasswordRequired);

        if (boxModel.BoxPasswordRequired == PasswordRequired.Enabled)
        {
            return convertedModel;
        }

        convertedModel = GetBox(boxModel.BoxType, boxModel.BoxNumber, boxModel.BoxPassword, isPasswordRequired, true);

        return convertedModel;
    }

    protected new List<string> HasFaxPollingBox()
    {
        // Without a stamp box, no settings are read and an empty list is returned.
        if (!HasStampBox())
        {
            return new List<string>();
        }

        var domains = new List<string>();

        var adaptorParams = new AdaptorParams(DeviceParams);
        try
        {
            // The casts to DeviceConnectionParams throw if DeviceParams is another type. Only
            // PACControllerException is caught below, so that failure, like any other, reaches
            // Execute and fails the operation.
            var securityValue = SnmpAuthenticationSettingsController.GetController(adaptorParams.AdaptorSnmpParams, DeviceParams.BaseModelName, DeviceParams.BaseModelName, new[] { ((DeviceConnectionParams)DeviceParams).LoginUserName, ((DeviceConnectionParams)DeviceParams).LoginPassword }, true, adaptorParams).GetSettingsValue();
            if (securityValue.DomainNamesList != null && securityValue.DomainNamesList.Count > 0)
            {
                foreach (var item in securityValue.DomainNamesList)
                {
                    if (item != string.Empty)
                    {
                        // Duplicates are checked on the trimmed name, but names are stored as
                        // received. For example, "sales" followed by "sales " keeps only "sales".
                        if (!domains.Contains(item.Trim()))
                        {
                            domains.Add(item);
                        }
                    }
                }
            }
        }
        catch (VELRITIX.AccessDevice.NetworkGroupsController.Exceptions.PACControllerException e)
        {
            // A settings-controller failure is logged and the names gathered so far are returned,
            // so the boxes can still be saved.
            _logger.LogError(e.Message);
        }

        return domains;
    }

    protected new bool HasStampBox()
    {
        var requestResult = (RequestResult)deviceController.GetProperty(2104462);

        if (requestResult.VectorValue == null || requestResult.VectorValue.Count == 0)
        {
            return false;
        }

        // Only an exact, case-sensitive "Yes" among the vector values counts. Each element is cast
        // to string, so an element of another type makes the cast throw.
        return requestResult.VectorValue.ToArray().Select(v => (string)v).Contains("Yes");
    }

    /// <summary>
    /// Reads one box from the device, logging in again after an authentication failure, up to three
    /// attempts, after which the last failure is rethrown; other deserialisation errors are
    /// rethrown.
    /// </summary>
    protected DocumentBox GetBox(BoxKind type, int number, string password, bool isPasswordRequired, bool withFilesNumber)
    {
        const int maxRetries = 3;
        var retryCount = maxRetries;

        DocumentBox convertedDocumentBox = null;

        do
        {
            try
            {
                var boxModel = boxController.getBoxAttribute(type, number.ToString(), password);
                // The flag is set from whether the device returned a non-empty password, replacing
                // the value read with the box.
                boxModel.BoxPasswordRequired = !string.IsNullOrEmpty(boxModel.BoxPassword) ? PasswordRequired.Enabled : PasswordRequired.Disabled;

                convertedDocumentBox = ModelConverter.BoxValueToDocumentBox(boxModel, isPasswordRequired);
                // With withFilesNumber false, FilesNumber stays 0 and the per-box document count
                // is skipped.
                convertedDocumentBox.FilesNumber = withFilesNumber ? CountDocuments(boxModel) : 0;

                return convertedDocumentBox;
            }
            catch (BravaliaDeserializationException e)
            {
                _logger.LogError(e.StackTrace);
                if (IsAuthFailure(e.Xml))
                {
                    // Login runs before the counter check, so a third authentication failure still
                    // logs in before it is rethrown. Exceptions of any type other than
                    // BravaliaDeserializationException leave the loop at once.
                    boxController.login(((DeviceConnectionParams)DeviceParams).LoginUserName, ((DeviceConnectionParams)DeviceParams).LoginPassword, false);
                    // Only authentication failures use up an attempt; the third is rethrown.
                    retryCount--;
                    if (retryCount == 0)
                    {
                        throw;
                    }
                }
                else
                {
                    throw;
                }
            }
        } while (retryCount > 0);

        return convertedDocumentBox;
    }
}

/// <summary>
/// Reads again only the boxes given in the JSON parameters and saves them with the two-argument
/// UpdateBoxes, without a domain-name list.
/// </summary>
internal class ApplyLockedBoxesOperation : DocumentBoxOperationBase
{
    private readonly ILogger<ApplyLockedBoxesOperation> _logger = IoC.Instance().Get<ILogger<ApplyLockedBoxesOperation>>();

    public ApplyLockedBoxesOperation(string taskId, DeviceAdaptorParams adaptorParams, IDocumentBoxController saveDbController, IDocumentBoxController fileDownoladController, IDeviceController deviceController, IDocumentBoxDataAccess documentBoxDataAccess, Action<OperationProgressState> handleProgress)
        : base(taskId, adaptorParams, saveDbController, fileDownoladController, deviceController, documentBoxDataAccess, handleProgress) { }

    public override OperationExecutionResult Execute(string parameters)
    {
        try
        {
            // If the parse yields null, the foreach throws and the failure result is returned.
            var lockedBoxes = JsonHelpers.CreateFromJsonString<IEnumerable<LockedDocumentBox>>(parameters);
            var isPasswordRequired = ((DocumentBoxHandler)this).IsFaxOptionEnabled();
            var boxes = new List<VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox>();
            foreach (var box in lockedBoxes)
            {
                VELRITIX.Utility.DomainModel.DocumentBox.DocumentBox convertedModel;

                switch (box.BoxType)
                {
                    case BoxType.Polling:
                        {
                            // The entry's own number and password are not used: the polling box is
                            // always read as number "1", with a document count.
                            convertedModel = ModelConverter.PollingBoxValueToDocumentBox(boxController.getBoxAttribute(BoxKind.Polling, "1"));
                            convertedModel.FilesNumber = CountDocuments(new BoxValue()
                            {
                                BoxType = BoxKind.Polling,
                                BoxNumber = convertedModel.Number,
                                BoxPassword = convertedModel.Password
                            });
                        };
                        break;
                    // A stamp box in the list ends the whole operation as completed at once,
                    // after saving the boxes read before it.
                    case BoxType.StampBox:
                        {
                            documentBoxData.UpdateBoxes(DeviceId, boxes);
                            ReportProgress(OperationProgressState.OP_COMPLETED);
                            return new OperationExecutionResult
                            {
                                Status = OperationExecutionStatus.Completed,
                                StatusInfo = OperationStatusInfo.NoErrors
                            };
                        }
                    default:
                        {
                            var boxType = ModelConverter.GetBoxKind(box.BoxType);
                            var boxNumber = box.BoxNumber;
                            // The stored password is decrypted before GetBox reads the box and
                            // counts its documents. A failure for any box aborts the loop, so
                            // nothing is saved.
                            var boxPassword = Encryption.Decrypt(box.BoxPassword);
                            convertedModel = GetBox(boxType, boxNumber, boxPassword, isPasswordRequired, true);
                        }
                        break;
                }

                boxes.Add(convertedModel);
            }

            documentBoxData.UpdateBoxes(DeviceId, boxes);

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
