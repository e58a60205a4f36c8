/*
 * Runs one document-box operation against a single device, picking the concrete handler through
 * the static Create factory. Each handler keeps the device id, the adaptor parameters, a
 * document-box controller, a device controller and a data-access object. The helpers here each ask
 * the device on every call: whether sub-addresses, fax polling and user-box quotas are supported,
 * and how many files a box holds. Subclasses implement Handle, which receives the operation's
 * parameter string and reports progress through UpdateProgress.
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
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Utility.DomainModel.DocumentBox;
using VELRITIX.Utility.DomainModel.DocumentBox.Enums;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.Common.Security.Abstract;
using OBROVIK.Utility.Communication.Helpers;
using OBROVIK.Utility.DomainModel.Service;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.Ioc;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.DocumentBox.Handlers
{
    /// <summary>
    /// Nothing is cached between calls, so a helper such as GetSupportedBoxTypes sends several
    /// device requests every time it runs.
    /// </summary>
    internal abstract class DocumentBoxTaskHandler
    {
        /// <summary>
        /// Property identifiers passed to DeviceController.GetProperty; each answer is read from
        /// the VectorValue of the returned RequestResult.
        /// </summary>
        protected const int IsDocBoxSubaddressSupportedProperty = 2104343;
        protected const int AdditionalOptionsProperty = 2104282;
        protected const int AreDomainsSupportedProperty = 2104462;

        protected readonly string DeviceId;
        protected readonly DeviceAdaptorParams Device;
        protected readonly IDocumentBoxController Controller;
        protected readonly IDeviceController DeviceController;
        protected readonly OBROVIK.Utility.Common.Security.Abstract.IEncryption Encryptor;
        protected readonly IDocumentBoxDataAccess DataAccess;
        /// <summary>
        /// Progress callback supplied by the caller; subclasses reach it only through
        /// UpdateProgress.
        /// </summary>
        private readonly Action<OBROVIK.Worker.Base.Models.OperationProgressState> _updateProgress;
        private readonly ILogger<DocumentBoxTaskHandler> _logger = IoC.Instance().Get<ILogger<DocumentBoxTaskHandler>>();

        protected DocumentBoxTaskHandler(string deviceId, DeviceAdaptorParams device, IDocumentBoxController controller, IDeviceController deviceController, IDocumentBoxDataAccess dataAccess, Action<OperationProgressState> updateProgress)
        {
            DeviceId = deviceId;
            Device = device;
            Controller = controller;
            DeviceController = deviceController;
            // The encryptor is not injected: every handler uses the shared
            // EncryptWithRijndaelAlgorithm.Instance, which subclasses use to decrypt stored box
            // passwords before calling the device.
            Encryptor = EncryptWithRijndaelAlgorithm.Instance;
            DataAccess = dataAccess;
            _updateProgress = updateProgress;
        }

        public static DocumentBoxTaskHandler Create(OBROVIK.Utility.DomainModel.Service.OperationType operation, string deviceId, DeviceAdaptorParams device, IDocumentBoxController controller, IDeviceController deviceController, IDocumentBoxDataAccess dataAccess, Action<OBROVIK.Worker.Base.Models.OperationProgressState> updateProgress)
        {
            // Each supported operation maps to its own handler class, and all of them receive the
            // same constructor arguments.
            switch (operation)
            {
                case OBROVIK.Utility.DomainModel.Service.OperationType.GetDocumentBoxesBaseInfo:
                    return new GetDocumentBoxesBaseInfoTaskHandler(deviceId, device, controller, deviceController, dataAccess, updateProgress);
                case OBROVIK.Utility.DomainModel.Service.OperationType.GetDocumentBoxDetails:
                    return new GetDocumentBoxDetailsTaskHandler(deviceId, device, controller, deviceController, dataAccess, updateProgress);
                case OBROVIK.Utility.DomainModel.Service.OperationType.GetMultisetBoxesDetails:
                    return new GetMultisetBoxesDetailsTaskHandler(deviceId, device, controller, deviceController, dataAccess, updateProgress);
                case OBROVIK.Utility.DomainModel.Service.OperationType.GetDocumentBox:
                    return new GetDocumentBoxTaskHandler(deviceId, device, controller, deviceController, dataAccess, updateProgress);
                case OBROVIK.Utility.DomainModel.Service.OperationType.SubmitDocumentBox:
                    return new SubmitDocumentBoxTaskHandler(deviceId, device, controller, deviceController, dataAccess, updateProgress);
                case OBROVIK.Utility.DomainModel.Service.OperationType.MergeDocumentBox:
                    return new MergeDocumentBoxTaskHandler(deviceId, device, controller, deviceController, dataAccess, updateProgress);
                case OBROVIK.Utility.DomainModel.Service.OperationType.GetProtectedDocumentBox:
                    return new GetProtectedDocumentBoxTaskHandler(deviceId, device, controller, deviceController, dataAccess, updateProgress);
            }

            // Any other operation value falls through to this exception, which names the enum
            // member in its message.
            throw new ArgumentException($"Could not create handler for {Enum.GetName(typeof(OBROVIK.Utility.DomainModel.Service.OperationType), operation)}", "operation");
        }

        public abstract OperationExecutionResult Handle(string parameters);

        protected void UpdateProgress(OperationProgressState progress)
        {
            _updateProgress(progress);
        }

        /// <summary>
        /// Only the first vector element is checked, and it must equal "Yes" exactly
        /// (case-sensitive); a null or empty vector yields false.
        /// </summary>
        protected bool IsSubAddressSupported()
        {
            var result = false;
            var queryResult = (RequestResult)DeviceController.GetProperty(IsDocBoxSubaddressSupportedProperty);
            if (queryResult.VectorValue != null && queryResult.VectorValue.Count > 0)
            {
                result = (string)queryResult.VectorValue[0] == "Yes";
            }

            return result;
        }

        protected bool IsFaxPollingSupported()
        {
            IEnumerable<string> result = null;

            var queryResult = (RequestResult)DeviceController.GetProperty(AdditionalOptionsProperty);
            if (queryResult.VectorValue != null && queryResult.VectorValue.Count > 0)
            {
                // Each element is cast to string, so a non-string element throws
                // InvalidCastException when Contains enumerates the sequence.
                result = queryResult.VectorValue.ToArray().Select(x => (string)x);
            }

            // result stays null when the vector is null or empty, which makes the answer false
            // instead of a null dereference.
            return result != null && result.Contains("FAX Polling Box");
        }

        /// <summary>
        /// Types are added in a fixed order: User, then Fax or FaxSubAddress, then Polling.
        /// Example: quota -1, fax option present, sub-address "Yes", no polling entry gives only
        /// [FaxSubAddress].
        /// </summary>
        protected IEnumerable<BoxType> GetSupportedBoxTypes()
        {
            var boxTypes = new List<BoxType>();

            // A maximum quota of -1 is taken to mean that user boxes are not available.
            if (GetMaxQuota() != -1)
            {
                boxTypes.Add(BoxType.User);
            }

            if (Controller.IsFaxOption())
            {
                // Fax boxes are reported as only one kind, chosen by the sub-address support
                // query.
                boxTypes.Add(IsSubAddressSupported() ? BoxType.FaxSubAddress : BoxType.Fax);

                // Polling is checked only when the fax option is present, so Polling never appears
                // without a fax type before it.
                if (IsFaxPollingSupported())
                {
                    boxTypes.Add(BoxType.Polling);
                }
            }

            return boxTypes;
        }

        protected int GetMaxQuota()
        {
            return Controller.getUserBoxMaxQuotaSize("0");
        }

        /// <summary>
        /// The file count is found by fetching the whole document list and counting it. The box
        /// number is sent as a string, and the password is passed as given, so callers must supply
        /// it decrypted.
        /// </summary>
        protected int GetFilesNumber(BoxValue box)
        {
            return Controller.getDocList(box.BoxType, box.BoxNumber.ToString(), box.BoxPassword).Documents.Count;
        }

        /// <summary>
        /// This is a plain substring match on the raw fault XML carried by the exception.
        /// </summary>
        protected bool IsAuthenticationFail(string xml)
        {
            return xml.Contains("FAULT_SUB_CODE_TYPE:AUTHENTICATE_FAILED");
        }
    }
}
