/*
 * Defines what the worker controller expects from its service. Device operations take the
 * device-specific controller the worker obtained, and report progress through an int callback or a
 * status through a ref parameter. The Get...OperationResult members turn inputs and result models
 * into the JSON output attached to task results, and GetAddaptorsParams supplies the parameters
 * used to reach a device.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.AddressBookIndividualController;
using static VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling.AddressBookIndividualModel;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.AddressBookIndividual.Services
{
    public interface IAddressBookIndividualWorkerService
    {
        SubmitResultModel AddItems(string deviceId, AddressBookIndividualConfigurationInfo AddressBookIndividualInfo,
            IAddressBookIndividualController controller, Action<int> updateOperationProgress);
        /// <summary>
        /// In the worker, statusInfo is set to 0 before the call, and any nonzero value after it is
        /// treated as failure.
        /// </summary>
        string ExportAddressBookIndividual<T>(string deviceId, Dictionary<int, List<int>> selectedIds,
            IAddressBookIndividualController controller, string userLanguage, ref OperationStatusInfo statusInfo);
        VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual GetAddressBookIndividual(string deviceId,
            IAddressBookIndividualController controller, ref OperationStatusInfo statusInfo);
        SubmitResultModel SubmitAddressBookIndividual(string deviceId, AddressBookIndividualSubmittingData AddressBookIndividual,
            IAddressBookIndividualController controller, Action<int> updateOperationProgress);
        bool TryGetAddressBookIndividualFromDatabase(string deviceId, ref VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual? AddressBookIndividual);
        bool IsModelSupportSubname(DeviceGenerations generation, string lang);
        /// <summary>
        /// The worker uses this for failures that happen before any device operation runs, passing
        /// the raw parameters string through.
        /// </summary>
        OperationDetailedJSONResult GetOperationResult(string parameters, OperationStatusInfo reason, OperationStatus status);
        OperationDetailedJSONResult GetAddItemsOperationResult(VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual AddressBookIndividualInfo, SubmitResultModel resultModel);
        OperationDetailedJSONResult GetSubmitOperationResult(AddressBookIndividualSubmittingData AddressBookIndividualInfo, SubmitResultModel resultModel);

        VELRITIX.Utility.DomainModel.Device.DeviceAdaptorParams GetAddaptorsParams(string deviceId);
    }
}
