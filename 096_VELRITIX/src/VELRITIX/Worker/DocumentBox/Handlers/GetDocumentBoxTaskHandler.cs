/*
 * Reads every document box listed by the device, fills in full details for boxes that need no
 * password, adds the polling box when it is supported, collects the device's domain names, and
 * saves boxes and domains together. GetBoxDetails, GetDomains and the GetBoxes overloads are
 * protected so that derived handlers can reuse them. Each device failure except a domain-read
 * PACControllerException reaches Handle's catch, which returns an error result.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
using VELRITIX.AccessDevice.NetworkGroupsController;
using VELRITIX.AccessDevice.NetworkGroupsController.Exceptions;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.DocumentBox.Handlers
{
    internal class GetDocumentBoxTaskHandler : DocumentBoxTaskHandler
    {
        private readonly ILogger<GetDocumentBoxTaskHandler> _logger = IoC.Instance().Get<ILogger<GetDocumentBoxTaskHandler>>();

        public GetDocumentBoxTaskHandler(string deviceId, DeviceAdaptorParams device, IDocumentBoxController controller, IDeviceController deviceController, IDocumentBoxDataAccess dataAccess, Action<OperationProgressState> updateProgress)
            : base(deviceId, device, controller, deviceController, dataAccess, updateProgress)
        {
        }

        public override OperationExecutionResult Handle(string parameters)
        {
            try
            {
                var boxes = GetBoxes();
                var domains = GetDomains();

                // Boxes and domains are saved in one call, and only after both were read
                // successfully.
                DataAccess.UpdateBoxes(DeviceId, boxes, domains);

                UpdateProgress(OperationProgressState.Completed);
                return new OperationExecutionResult { Status = OperationExecutionStatus.Executed, StatusInfo = OperationStatusInfo.OK };
            }
            catch (Exception ex)
            {
                _logger.LogError($"Exception caught during getting document box items. Exception: {ex}");
                return new OperationExecutionResult
                {
                    Status = OperationExecutionStatus.OperationFinishWithError,
                    OperationOutputResult = new OperationDetailedJSONResult
                    {
                        AdditionalParams = new Dictionary<string, string> { { "Result", "Get DocumentBox failed" } }
                    },
                    StatusInfo = OperationStatusInfo.Warning,
                    IgnoreRetrySettings = true
                };
            }
        }

        protected List<Utility.DomainModel.DocumentBox.DocumentBox> GetBoxes()
        {
            // One list request; the sub-address flag is queried once and passed down to every box.
            var boxListValue = Controller.getBoxList();
            return GetBoxes(boxListValue, IsSubAddressSupported());
        }

        protected List<Utility.DomainModel.DocumentBox.DocumentBox> GetBoxes(BoxListValue container, bool isSubAddressSupported)
        {
            // Boxes are handled one after another. Each password-free box costs an attribute
            // request plus a document-list request.
            var boxes = container.Boxes.Select(item => GetBox(item, isSubAddressSupported)).ToList();

            // GetSupportedBoxTypes queries the device again here, including the quota, fax-option
            // and sub-address properties.
            if (GetSupportedBoxTypes().Contains(BoxType.Polling))
            {
                // The polling box is always read as box "1", and its file count uses the password
                // the device returned for it.
                var pollingBox = Controller.getBoxAttribute(BoxKind.PollingBox, "1").PollingBoxValueToDocumentBox();
                pollingBox.FilesNumber = GetFilesNumber(new BoxValue { BoxType = BoxKind.PollingBox, BoxNumber = pollingBox.Number, BoxPassword = pollingBox.Password });
                boxes.Add(pollingBox);
            }

            return boxes;
        }

        protected Utility.DomainModel.DocumentBox.DocumentBox GetBox(BoxValue item, bool isSubAddressSupported)
        {
            // The summary copy leaves out the password and owner of the listed item.
            var boxValue = new BoxValue 
            { 
                BoxType = item.BoxType, 
                BoxNumber = item.BoxNumber,
                BoxName = item.BoxName, 
                BoxPasswordRequired = item.BoxPasswordRequired
            }.BoxValueToDocumentBox(isSubAddressSupported);

            // Protected boxes keep only their summary, because no password is available to open
            // them.
            if (item.BoxPasswordRequired == PasswordRequired.On)
            {
                return boxValue;
            }

            // Otherwise the summary is replaced by full details fetched with the list item's own
            // password.
            boxValue = GetBoxDetails(item.BoxType, item.BoxNumber, item.BoxPassword, isSubAddressSupported, true);

            return boxValue;
        }

        protected List<string> GetDomains()
        {
            // When domains are unsupported, the SNMP settings are never read and an empty list is
            // returned.
            if (!AreDomainsSupported())
            {
                return new List<string>();
            }

            var domains = new List<string>();
            var adaptorParams = new AdaptorParams(Device);
            try
            {
                // The device login name and password are passed as a two-element array to the SNMP
                // authentication settings controller.
                var securitySettings = SnmpAuthenticationSettingsController.GetController(
                    adaptorParams.AdaptorSnmpParams,
                    Device.BaseModelName,
                    Device.BaseModelName,
                    new[] { Device.LoginUserName, Device.LoginPassword },
                    true,
                    adaptorParams).GetSettingsValue();

                if (securitySettings.DomainNamesList != null && securitySettings.DomainNamesList.Count > 0)
                {
                    foreach (var name in securitySettings.DomainNamesList)
                    {
                        // Empty entries are skipped, and the membership check uses the trimmed
                        // name.
                        if (name != string.Empty && !domains.Contains(name.Trim()))
                        {
                            domains.Add(name);
                        }
                    }
                }
            }
            catch (PACControllerException ex)
            {
                _logger.LogError(ex.Message);
            }
            return domains;
        }

        protected bool AreDomainsSupported()
        {
            // Unlike IsSubAddressSupported, any element equal to "Yes" counts, not just the first.
            var queryResult = (RequestResult)DeviceController.GetProperty(AreDomainsSupportedProperty);
            if (queryResult.VectorValue == null || queryResult.VectorValue.Count == 0)
            {
                return false;
            }
            var properties = queryResult.VectorValue.ToArray().Select(x => (string)x);
            return properties.Contains("Yes");
        }

        /// <summary>
        /// Retries on authentication failure by logging in again, for at most 3 attempts. If every
        /// attempt fails authentication, the last deserialization exception is rethrown.
        /// Other deserialization faults are rethrown.
        /// </summary>
        protected Utility.DomainModel.DocumentBox.DocumentBox GetBoxDetails(BoxKind type, int number, string password, bool isSubAddressSupported, bool isFilesNumberRequired)
        {
            // Trace when authentication fails every time: 3→2 continue, 2→1 continue, 1→0 rethrow.
            // A re-login is sent after each failure, including the last one.
            var retryCount = 3;
            Utility.DomainModel.DocumentBox.DocumentBox result = null;

            do
            {
                try
                {
                    var boxValue = Controller.getBoxAttribute(type, number.ToString(), password);
                    // Whether a password is required is worked out from the password the device
                    // returned: non-empty means On.
                    boxValue.BoxPasswordRequired = !string.IsNullOrEmpty(boxValue.BoxPassword) ? PasswordRequired.On : PasswordRequired.Off;
                    result = boxValue.BoxValueToDocumentBox(isSubAddressSupported);
                    // When file counts are not required, FilesNumber is 0 and no document-list
                    // request is made.
                    result.FilesNumber = isFilesNumberRequired ? GetFilesNumber(boxValue) : 0;
                }
                catch (BravaliaDeserializationException ex)
                {
                    _logger.LogError(ex.StackTrace);
                    if (IsAuthenticationFail(ex.Xml))
                    {
                        Controller.login(Device.LoginUserName, Device.LoginPassword, false);
                        retryCount--;
                        if (retryCount == 0)
                        {
                            throw;
                        }

                        // continue jumps to the while condition, which is still positive here
                        // because a zero count has already rethrown.
                        continue;
                    }
                    throw;
                }

                // A successful read leaves the loop at once, so result is never null when the
                // method returns.
                break;
            }
            while (retryCount > 0);

            return result;
        }
    }
}
