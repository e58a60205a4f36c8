using VELRITIX.AccessDevice.AddressBookController;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.Device;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Collections.Generic;

namespace VELRITIX.Worker.AddressBook.Services
{
    /// <summary>
    /// Service interface with all address book worker methods
    /// </summary>
    public interface IAddressBookWorkerService
    {
        /// <summary>
        /// Delegate method ADD ITEMS to device
        /// </summary>
        SubmitResultModel AddItems(string deviceId, AddressBookConfigurationInfo addressBookInfo, IDeviceAddressBookController controller, Action<int> updateOperationProgress);

        /// <summary>
        /// Delegate method EXPORT ADDRESS BOOK from device
        /// </summary>
        string ExportAddressBook<T>(string deviceId, HashSet<int> selectedIds, IDeviceAddressBookController controller, string userLanguage, ref OperationStatusInfo statusInfo);

        /// <summary>
        /// Delegate method GET ADDRESS BOOK from device
        /// </summary>
        VELRITIX.Utility.DomainModel.AddressBook.AddressBook GetAddressBook(string deviceId, IDeviceAddressBookController controller, ref OperationStatusInfo statusInfo);

        /// <summary>
        /// Delegate method SUBMIT ADDRESS BOOK to device
        /// </summary>
        SubmitResultModel SubmitAddressBook(string deviceId, AddressBookSubmittingData addressBook, IDeviceAddressBookController controller, Action<int> updateOperationProgress);

        /// <summary>
        /// Delegate method GET ADDRESS BOOK FROM DB
        /// </summary>
        bool TryGetAddressBookFromDatabase(string deviceId, ref VELRITIX.Utility.DomainModel.AddressBook.AddressBook addressBook);

        /// <summary>
        /// Delegate method CHECK IF MODEL IS SUPPORT SUBNAME
        /// </summary>
        bool IsModelSupportSubname(VELRITIX.AccessDevice.AddressBookController.ModelHandling.AddressBookModel.DeviceGenerations generation, string lang);

        /// <summary>
        /// Delegate method RETURN REPORT RESULT OBJ
        /// </summary>
        OperationDetailedJSONResult GetOperationResult(string parameters, OperationStatusInfo reason, OperationStatus status);

        /// <summary>
        /// Delegate method ADD ITEMS RETURN REPORT RESULT OBJ
        /// </summary>
        OperationDetailedJSONResult GetAddItemsOperationResult(VELRITIX.Utility.DomainModel.AddressBook.AddressBook addressBookInfo, SubmitResultModel resultModel);

        /// <summary>
        /// Delegate method SUBMIT RETURN REPORT RESULT OBJ
        /// </summary>
        OperationDetailedJSONResult GetSubmitOperationResult(AddressBookSubmittingData addressBookInfo, SubmitResultModel resultModel);

        /// <summary>
        /// Delegate method GET ADAPPTORS PARAMS
        /// </summary>
        DeviceAdaptorParams GetAddaptorsParams(string deviceId);
    }
}
