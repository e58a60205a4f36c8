/*
 * Declares the worker service contract the controller depends on, adding an Activate method to the
 * members of IWorkerServiceExtension.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.OptionalFunctionsController;
using VELRITIX.Service.Device.Filters.ExtenstionService.Abstract;
using VELRITIX.Utility.DomainModel.Device.OptionalFunctions;
using OBROVIK.Worker.Base.Models;

namespace VELRITIX.Worker.OptionalFunctions.Service.Abstract
{
    public interface IOptionalFunctionWorkerService : IWorkerServiceExtension
    {
        /// <summary>
        /// Receives the controllers the caller built and the deserialized activation list, and
        /// returns the result the controller hands back to the task.
        /// </summary>
        OperationExecutionResult Activate(string deviceId, IOptionalFunctionsController optionalFunctionController, IDeviceController deviceController, IList<ActivationInfo> activationInfoModel);
    }
}
