/*
 * Saves a light snapshot of all boxes on the device, with their domains. The snapshot uses only
 * the box list, with no per-box attribute or file-count requests. It reuses GetDomains from
 * GetDocumentBoxTaskHandler but declares its own GetBoxes and GetBox, and Handle calls these
 * because they hide the inherited members of the same signatures.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DocumentBoxController;
using VELRITIX.AccessDevice.DocumentBoxController.ValueObjects;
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
    internal class GetDocumentBoxesBaseInfoTaskHandler : GetDocumentBoxTaskHandler
    {
        private readonly ILogger<GetDocumentBoxesBaseInfoTaskHandler> _logger = IoC.Instance().Get<ILogger<GetDocumentBoxesBaseInfoTaskHandler>>();

        public GetDocumentBoxesBaseInfoTaskHandler(string deviceId, DeviceAdaptorParams device, IDocumentBoxController controller, IDeviceController deviceController, IDocumentBoxDataAccess dataAccess, Action<OperationProgressState> updateProgress)
            : base(deviceId, device, controller, deviceController, dataAccess, updateProgress)
        {
        }

        public override OperationExecutionResult Handle(string parameters)
        {
            try
            {
                // This resolves to the GetBoxes declared below, not the base one, so password-free
                // boxes are not opened for details here.
                var boxes = GetBoxes();
                // Domain reading still queries the device and SNMP settings exactly as in the base
                // handler.
                var domains = GetDomains();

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
            // The sub-address support flag is queried once here and passed down to every box in
            // the list.
            var boxListValue = Controller.getBoxList();
            return GetBoxes(boxListValue, IsSubAddressSupported());
        }

        protected List<Utility.DomainModel.DocumentBox.DocumentBox> GetBoxes(BoxListValue container, bool isSubAddressSupported)
        {
            var boxes = container.Boxes.Select(item => GetBox(item, isSubAddressSupported)).ToList();
            
            // GetSupportedBoxTypes still sends its property queries to the device to decide
            // whether to add the polling entry.
            if (GetSupportedBoxTypes().Contains(BoxType.Polling))
            {
                // The polling entry is built from a default-constructed PollingBoxValue. Its
                // attributes are not read from the device and its file count is not fetched.
                var pollingBox = new PollingBoxValue().PollingBoxValueToDocumentBox();
                boxes.Add(pollingBox);
            }

            return boxes;
        }

        /// <summary>
        /// Unlike the base GetBox, this copy keeps BoxOwner and never branches on whether a
        /// password is required.
        /// </summary>
        protected Utility.DomainModel.DocumentBox.DocumentBox GetBox(BoxValue item, bool isSubAddressSupported)
        {
            return new BoxValue
            {
                BoxType = item.BoxType,
                BoxNumber = item.BoxNumber,
                BoxName = item.BoxName,
                BoxPasswordRequired = item.BoxPasswordRequired,
                BoxOwner = item.BoxOwner
            }.BoxValueToDocumentBox(isSubAddressSupported);
        }
    }
}
