/*
 * Handles departmental address book jobs for one device by working between a device controller and
 * a database store. Reads go through ReadAddressBookIndividual, and the result is stored in the
 * database together with the fax encryption key list. Writes (AddItems,
 * SubmitAddressBookIndividual) split items into added and edited lists and pass them to
 * DataSubmitter. CreateResult then turns the controller's Results into one SubOperation per item,
 * and RefreshDatabase reads the book back through a fresh controller. The controller passed in
 * carries state between these steps: the data it has loaded and its Results list, which
 * CreateResult reads after submission. The report methods map those sub-operations to JSON
 * results, showing each item's SubmittedId where one is recorded.
 */
using VELRITIX.AccessDevice.AddressBookIndividualController;
using VELRITIX.AccessDevice.AddressBookIndividualController.Helpers.Export;
using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Worker.AddressBookIndividual.Helpers;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Security;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using OBROVIK.Utility.FileStorage;
using OBROVIK.Utility.FileStorage.Models;
using OBROVIK.Utility.Ioc;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using static VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling.AddressBookIndividualModel;

namespace VELRITIX.Worker.AddressBookIndividual.Services
{
    /// <summary>
    /// The departmental (individual) address book worker service, which the worker controller
    /// calls: it reads the device's departmental address book through its controller and keeps
    /// it in the database with the fax encryption keys, exports departments, contacts, groups or
    /// keys as CSV into the file storage, adds items by merging option and submits changes
    /// through the data submitter, and reports per item. It follows the address book worker
    /// service of part 087.
    /// </summary>
    public class AddressBookIndividualWorkerService : IAddressBookIndividualWorkerService
    {
        /// <summary>
        /// The logger and the file storage are resolved from the container on first use, not when
        /// the service is built.
        /// </summary>
        private readonly Lazy<ILogger<AddressBookIndividualWorkerService>> lazyLogger = IoC.Instance().GetLazy<ILogger<AddressBookIndividualWorkerService>>();
        private readonly Lazy<IFileStorage> lazyFileStorage = IoC.Instance().GetLazy<IFileStorage>();
        private readonly DeviceAdaptorParamsProvider deviceAdaptorParamsProvider = new DeviceAdaptorParamsProvider();

        private ILogger<AddressBookIndividualWorkerService> Logger => lazyLogger.Value;

        /// <summary>
        /// Unlike the logger and the file storage, data access is resolved from the container again
        /// on every use.
        /// </summary>
        private IAddressBookIndividualDataAccess DataAccess => IoC.Instance().Get<IAddressBookIndividualDataAccess>();

        private IFileStorage FileStorage => lazyFileStorage.Value;

        /// <summary>
        /// RefreshDatabase uses these adaptor parameters to build a new controller for the same
        /// device.
        /// </summary>
        public DeviceAdaptorParams GetAddaptorsParams(string deviceId)
        {
            return deviceAdaptorParamsProvider.GetAdaptorParams(deviceId);
        }

        #region Device operations

        /// <summary>
        /// Adds the items of an automatic configuration: FullOverwrite clears the device's book
        /// first; SmartMerge writes items whose ids the device already holds over them and adds
        /// the rest; AutoGenerate gives every item a temporary id, so the device gives it a free
        /// number.
        /// </summary>
        public SubmitResultModel AddItems(string deviceId, AddressBookIndividualConfigurationInfo addressBookIndividualInfo,
            IAddressBookIndividualController controller, Action<int> updateOperationProgress)
        {
            // Each missing list defaults to empty, so the merge filters and CreateResult never see
            // null. The lists are new, but they hold the caller's item objects, so
            // GiveTemporaryIds renumbers the caller's items in place.
            var book = addressBookIndividualInfo.AddressBookIndividual;
            var properties = (book.Properties ?? Enumerable.Empty<IndvAddressValue>()).ToList();
            var contacts = (book.Contacts ?? Enumerable.Empty<IndvPersonalAddressValue>()).ToList();
            var groups = (book.Groups ?? Enumerable.Empty<IndvGroupAddressValue>()).ToList();
            var keys = (book.Keys ?? Enumerable.Empty<IndvOneTouchKeyValue>()).ToList();

            try
            {
                // Every EditedItems list starts empty, and only the SmartMerge branch below fills
                // them. Any merging option not handled by the switch submits the data exactly as
                // constructed.
                var data = new AddressBookIndividualSubmittingData(properties, contacts, groups, keys);
                data.Properties.EditedItems = new List<IndvAddressValue>();
                data.Contacts.EditedItems = new List<IndvPersonalAddressValue>();
                data.Groups.EditedItems = new List<IndvGroupAddressValue>();
                data.Keys.EditedItems = new List<IndvOneTouchKeyValue>();

                switch (addressBookIndividualInfo.MergingOptions)
                {
                    // The book is loaded without one-touch keys (second argument false) before it
                    // is cleared, so the submit below starts from an empty book.
                    case MergingOptions.FullOverwrite:
                        controller.LoadIndividualDataViaCallBack(null, false);
                        controller.ClearAddressBook();
                        break;

                    case MergingOptions.SmartMerge:
                        // The controller reads the device's one-touch keys once (the data submitter
                        // does when it sends keys), so the keys the device holds are taken from its
                        // last read stored in the database.
                        controller.LoadIndividualDataViaCallBack(null, false);
                        // Departments are matched on IndvID against the ids the controller
                        // reports. A null answer counts as no departments, so every department
                        // item becomes an addition.
                        var propertyIds = controller.GetPropertyIds() ?? new List<int>();
                        var storedKeys = (DataAccess.GetAddressBookIndividual(deviceId)?.Keys ?? Enumerable.Empty<IndvOneTouchKeyValue>()).ToList();
                        // A contact keeps its department id as a string, and one that does not
                        // parse as an int never counts as existing, so it is added. Example: a
                        // contact with IndvID "3" and Id 12 is edited only if GetContactIds(3)
                        // contains 12.
                        bool ContactExists(IndvPersonalAddressValue c) => int.TryParse(c.IndvID, out var indvId) && (controller.GetContactIds(indvId) ?? new List<int>()).Contains(c.Id);
                        bool GroupExists(IndvGroupAddressValue g) => (controller.GetGroupIds(g.IndvID) ?? new List<int>()).Contains(g.Id);
                        // Keys must match on both department and key id, so key 5 in department 2
                        // does not match a stored key 5 in department 3.
                        bool KeyExists(IndvOneTouchKeyValue k) => storedKeys.Any(stored => stored.IndvID == k.IndvID && stored.Id == k.Id);
                        data.Properties.AddedItems = properties.Where(p => !propertyIds.Contains(p.IndvID)).ToList();
                        data.Properties.EditedItems = properties.Where(p => propertyIds.Contains(p.IndvID)).ToList();
                        data.Contacts.AddedItems = contacts.Where(c => !ContactExists(c)).ToList();
                        data.Contacts.EditedItems = contacts.Where(ContactExists).ToList();
                        data.Groups.AddedItems = groups.Where(g => !GroupExists(g)).ToList();
                        data.Groups.EditedItems = groups.Where(GroupExists).ToList();
                        data.Keys.AddedItems = keys.Where(k => !KeyExists(k)).ToList();
                        data.Keys.EditedItems = keys.Where(KeyExists).ToList();
                        break;

                    case MergingOptions.AutoGenerate:
                        // Items are renumbered in place. The data built above refers to the same
                        // item objects, so the submitter sees the temporary ids.
                        GiveTemporaryIds(properties, contacts, groups, keys);
                        break;
                }

                // Only controller and timeout exceptions are caught below; any other exception
                // leaves the method without building a result or reading the book back.
                new DataSubmitter(controller).SubmitData(data, updateOperationProgress);
            }
            catch (IndvAddressBookControllerException ex)
            {
                // The whole-operation failure is recorded as one AddIndvProperty result with item
                // id -1 and an empty name, next to any per-item results already in
                // controller.Results.
                Logger.LogError(ex, "AddItems(): departmental address book controller error. DeviceId - {0}", LogProtector.Hash(deviceId));
                controller.Results.Add(new SubOperation(SubOperationType.AddIndvProperty, ex.StatusInfo, -1, string.Empty));
            }
            catch (DeviceControllerTimeoutException ex)
            {
                Logger.LogError(ex, "AddItems(): device timeout. DeviceId - {0}", LogProtector.Hash(deviceId));
                controller.Results.Add(new SubOperation(SubOperationType.AddIndvProperty, OperationStatusInfo.Timeout, -1, string.Empty));
            }

            // The result is built before the read-back, so it reflects the submit and not the
            // refreshed book. RefreshDatabase catches and logs its own errors.
            var result = CreateResult(controller, properties, contacts, groups, keys);
            RefreshDatabase(deviceId);
            return result;
        }

        /// <summary>
        /// On success, returns the book read from the device after writing it to the database with
        /// the encryption key list. A failed database write only logs a warning and still reports
        /// Success. Any exception returns null, with statusInfo set according to the exception
        /// type.
        /// </summary>
        public VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual GetAddressBookIndividual(string deviceId,
            IAddressBookIndividualController controller, ref OperationStatusInfo statusInfo)
        {
            try
            {
                var book = ReadAddressBookIndividual(controller);
                // Encryption keys are asked for only when the controller reports fax encryption as
                // visible; otherwise an empty list is stored.
                var encryptionKeys = controller.IsFaxEncriptionVisible() ? controller.GetAvailableEncryptionKeys() : new List<int>();
                if (!DataAccess.RefreshAddressBookIndividual(deviceId, book, encryptionKeys))
                {
                    Logger.LogWarning("GetAddressBookIndividual(): the departmental address book was not saved. DeviceId - {0}", LogProtector.Hash(deviceId));
                }
                statusInfo = OperationStatusInfo.Success;
                return book;
            }
            catch (IndvAddressBookControllerException ex)
            {
                Logger.LogError(ex, "GetAddressBookIndividual(): departmental address book controller error. DeviceId - {0}", LogProtector.Hash(deviceId));
                statusInfo = ex.StatusInfo;
            }
            catch (DeviceControllerTimeoutException ex)
            {
                Logger.LogError(ex, "GetAddressBookIndividual(): device timeout. DeviceId - {0}", LogProtector.Hash(deviceId));
                statusInfo = OperationStatusInfo.Timeout;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "GetAddressBookIndividual(): error. DeviceId - {0}", LogProtector.Hash(deviceId));
                statusInfo = OperationStatusInfo.GENERAL_ERROR;
            }
            return null;
        }

        /// <summary>
        /// Reads the device's book and stores the chosen items as CSV; the result is the file's id
        /// in the file storage. selectedIds names, per department, the ids of the items to export
        /// (departments by their own id); null exports everything.
        /// </summary>
        public string ExportAddressBookIndividual<T>(string deviceId, Dictionary<int, List<int>> selectedIds,
            IAddressBookIndividualController controller, string userLanguage, ref OperationStatusInfo statusInfo)
        {
            // This reads the device again and refreshes the database before exporting, so the CSV
            // reflects the device at export time.
            var book = GetAddressBookIndividual(deviceId, controller, ref statusInfo);
            if (statusInfo != OperationStatusInfo.Success || book == null)
            {
                return null;
            }

            // With a selection, an item passes when its department is a key and that key's list is
            // null (the whole department) or contains the item's id. Example: {2: [5]} passes
            // group (2,5) but not (2,6) or (3,5), while {2: null} passes every item of department
            // 2.
            bool Selected(int indvId, int id) => selectedIds == null || (selectedIds.TryGetValue(indvId, out var ids) && (ids == null || ids.Contains(id)));

            string csv;
            string name;
            // T only chooses which kind is exported. For any other type the book has already been
            // read and stored before NOT_SUPPORTED_OPERATION_TYPE is reported.
            if (typeof(T) == typeof(IndvAddressValue))
            {
                // Departments are selected by dictionary key alone, and the id lists are ignored
                // for them.
                csv = new PropertiesExporter(userLanguage).Export(book.Properties.Where(p => selectedIds == null || selectedIds.ContainsKey(p.IndvID)));
                name = "departments.csv";
            }
            else if (typeof(T) == typeof(IndvPersonalAddressValue))
            {
                // With no selection every contact passes, including one whose department id does
                // not parse. With a selection, such a contact is left out.
                csv = new ContactsExporter(userLanguage).Export(book.Contacts.Where(c => int.TryParse(c.IndvID, out var indvId) && Selected(indvId, c.Id) || selectedIds == null));
                name = "contacts.csv";
            }
            else if (typeof(T) == typeof(IndvGroupAddressValue))
            {
                csv = new GroupsExporter(userLanguage).Export(book.Groups.Where(g => Selected(g.IndvID, g.Id)));
                name = "groups.csv";
            }
            else if (typeof(T) == typeof(IndvOneTouchKeyValue))
            {
                csv = new KeysExporter(userLanguage).Export(book.Keys.Where(k => Selected(k.IndvID, k.Id)));
                name = "one_touch_keys.csv";
            }
            else
            {
                statusInfo = OperationStatusInfo.NOT_SUPPORTED_OPERATION_TYPE;
                return null;
            }

            // Encoding.UTF8.GetBytes writes no byte order mark. .Result blocks until the storage
            // call finishes.
            var stored = FileStorage.StoreFile(new FileDescriptor
            {
                FileStream = new MemoryStream(Encoding.UTF8.GetBytes(csv)),
                FileType = FileType.CSVExport,
                FriendlyFileName = name
            }).Result;
            // The caller gets the storage's unique identifier for the file, not the friendly file
            // name.
            return stored.UniqueFileIdentifier;
        }

        public SubmitResultModel SubmitAddressBookIndividual(string deviceId, AddressBookIndividualSubmittingData addressBookIndividual,
            IAddressBookIndividualController controller, Action<int> updateOperationProgress)
        {
            try
            {
                // The caller's own added and edited split is submitted as given; no merge option
                // applies here.
                new DataSubmitter(controller).SubmitData(addressBookIndividual, updateOperationProgress);
            }
            catch (IndvAddressBookControllerException ex)
            {
                Logger.LogError(ex, "SubmitAddressBookIndividual(): departmental address book controller error. DeviceId - {0}", LogProtector.Hash(deviceId));
                controller.Results.Add(new SubOperation(SubOperationType.AddIndvProperty, ex.StatusInfo, -1, string.Empty));
            }
            catch (DeviceControllerTimeoutException ex)
            {
                Logger.LogError(ex, "SubmitAddressBookIndividual(): device timeout. DeviceId - {0}", LogProtector.Hash(deviceId));
                controller.Results.Add(new SubOperation(SubOperationType.AddIndvProperty, OperationStatusInfo.Timeout, -1, string.Empty));
            }

            // Items lists the added and then the edited items of each kind, so every submitted
            // item gets an OK entry unless controller.Results already holds a result with its type
            // and id.
            var result = CreateResult(controller, Items(addressBookIndividual.Properties), Items(addressBookIndividual.Contacts),
                Items(addressBookIndividual.Groups), Items(addressBookIndividual.Keys));
            RefreshDatabase(deviceId);
            return result;
        }

        /// <summary>
        /// Reads only the database and never contacts the device. When nothing is stored, the ref
        /// argument is left unchanged.
        /// </summary>
        public bool TryGetAddressBookIndividualFromDatabase(string deviceId, ref VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual? addressBookIndividual)
        {
            var stored = DataAccess.GetAddressBookIndividual(deviceId);
            if (stored == null)
            {
                return false;
            }
            addressBookIndividual = stored;
            return true;
        }

        /// <summary>
        /// Returns true only for a known generation and a language tag starting with ja, zh or ko,
        /// ignoring case (e.g. "zh-TW"). No generation other than Unknown changes the answer.
        /// </summary>
        public bool IsModelSupportSubname(DeviceGenerations generation, string lang)
        {
            if (generation == DeviceGenerations.Unknown || string.IsNullOrEmpty(lang))
            {
                return false;
            }
            return lang.StartsWith("ja", StringComparison.OrdinalIgnoreCase)
                || lang.StartsWith("zh", StringComparison.OrdinalIgnoreCase)
                || lang.StartsWith("ko", StringComparison.OrdinalIgnoreCase);
        }

        #endregion

        #region Reports

        /// <summary>
        /// Wraps a single GET_ADDRESS_BOOK_INDIVIDUAL sub-operation whose Value is the given
        /// parameter string.
        /// </summary>
        public OperationDetailedJSONResult GetOperationResult(string parameters, OperationStatusInfo reason, OperationStatus status)
        {
            return new OperationDetailedJSONResult
            {
                SubOperation = new[]
                {
                    new SubOperationDetailedJSONResult
                    {
                        Type = SubOperationType.GET_ADDRESS_BOOK_INDIVIDUAL,
                        Value = parameters,
                        Result = status,
                        Reason = reason
                    }
                }
            };
        }

        /// <summary>
        /// Maps (sub-operation type, id) to SubmittedId so the report can show each item's
        /// submitted id. Departments are keyed by IndvID and the other kinds by Id.
        /// </summary>
        public OperationDetailedJSONResult GetAddItemsOperationResult(VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual addressBookIndividualInfo, SubmitResultModel resultModel)
        {
            var submittedIds = new Dictionary<(SubOperationType, int), int>();
            AddSubmittedIds(submittedIds, addressBookIndividualInfo?.Properties, SubOperationType.AddIndvProperty, p => p.IndvID, p => p.SubmittedId);
            AddSubmittedIds(submittedIds, addressBookIndividualInfo?.Contacts, SubOperationType.AddIndvPersonalAddress, c => c.Id, c => c.SubmittedId);
            AddSubmittedIds(submittedIds, addressBookIndividualInfo?.Groups, SubOperationType.AddIndvGroup, g => g.Id, g => g.SubmittedId);
            AddSubmittedIds(submittedIds, addressBookIndividualInfo?.Keys, SubOperationType.AddIndvOneTouchKey, k => k.Id, k => k.SubmittedId);
            return CreateReport(resultModel, submittedIds);
        }

        /// <summary>
        /// Builds the same map as GetAddItemsOperationResult, from the added and edited items of
        /// each kind; a null input gives an empty map.
        /// </summary>
        public OperationDetailedJSONResult GetSubmitOperationResult(AddressBookIndividualSubmittingData addressBookIndividualInfo, SubmitResultModel resultModel)
        {
            var submittedIds = new Dictionary<(SubOperationType, int), int>();
            AddSubmittedIds(submittedIds, Items(addressBookIndividualInfo?.Properties), SubOperationType.AddIndvProperty, p => p.IndvID, p => p.SubmittedId);
            AddSubmittedIds(submittedIds, Items(addressBookIndividualInfo?.Contacts), SubOperationType.AddIndvPersonalAddress, c => c.Id, c => c.SubmittedId);
            AddSubmittedIds(submittedIds, Items(addressBookIndividualInfo?.Groups), SubOperationType.AddIndvGroup, g => g.Id, g => g.SubmittedId);
            AddSubmittedIds(submittedIds, Items(addressBookIndividualInfo?.Keys), SubOperationType.AddIndvOneTouchKey, k => k.Id, k => k.SubmittedId);
            return CreateReport(resultModel, submittedIds);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Loads the device's departments, their contacts and groups (and one-touch keys where the
        /// device has them) through the controller.
        /// </summary>
        private static VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual ReadAddressBookIndividual(IAddressBookIndividualController controller)
        {
            // IsSupportOneTouchKey decides both whether keys are loaded and whether they are
            // collected; without it the book has an empty key list.
            var withKeys = controller.IsSupportOneTouchKey;
            controller.LoadIndividualDataViaCallBack(null, withKeys);

            var properties = controller.GetAllProperties() ?? new List<IndvAddressValue>();
            // Contacts, groups and keys come keyed by department and are flattened into single
            // lists. A null list counts as empty, and null keys are dropped.
            var contacts = (controller.GetAllContacts() ?? new Dictionary<int, List<IndvPersonalAddressValue>>()).SelectMany(pair => pair.Value ?? new List<IndvPersonalAddressValue>()).ToList();
            var groups = (controller.GetAllGroups() ?? new Dictionary<int, List<IndvGroupAddressValue>>()).SelectMany(pair => pair.Value ?? new List<IndvGroupAddressValue>()).ToList();
            var keys = withKeys
                ? (controller.GetAllKeys() ?? new Dictionary<int, List<IndvOneTouchKeyValue>>()).SelectMany(pair => pair.Value ?? new List<IndvOneTouchKeyValue>()).Where(k => k != null).ToList()
                : new List<IndvOneTouchKeyValue>();

            return new VELRITIX.Utility.DomainModel.AddressBookIndividual.AddressBookIndividual { Properties = properties, Contacts = contacts, Groups = groups, Keys = keys };
        }

        /// <summary>
        /// Reads the book back after a change and stores it. The read goes through a new
        /// controller for the device: a controller keeps what it has read, and reading its one-touch
        /// keys a second time fails.
        /// </summary>
        private void RefreshDatabase(string deviceId)
        {
            // The status starts at Success, so it changes only if the read fails or an exception
            // reaches the catch.
            var statusInfo = OperationStatusInfo.Success;
            try
            {
                var deviceAdaptorParams = GetAddaptorsParams(deviceId);
                var controller = AddressBookIndividualController.GetNecessaryController(deviceAdaptorParams, new AdaptorParams(deviceAdaptorParams));
                // The book read back is discarded here because GetAddressBookIndividual has
                // already stored it; only the status is kept, for logging.
                GetAddressBookIndividual(deviceId, controller, ref statusInfo);
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "RefreshDatabase(): error. DeviceId - {0}", LogProtector.Hash(deviceId));
                statusInfo = OperationStatusInfo.GENERAL_ERROR;
            }
            if (statusInfo != OperationStatusInfo.Success)
            {
                Logger.LogWarning("RefreshDatabase(): the departmental address book was not read back ({0}). DeviceId - {1}", statusInfo, LogProtector.Hash(deviceId));
            }
        }

        /// <summary>
        /// Negative ids are temporary: the data submitter gives such items free numbers. Contacts,
        /// groups and keys follow their department's new id, group members and keys their
        /// contact's or group's.
        /// </summary>
        private static void GiveTemporaryIds(List<IndvAddressValue> properties, List<IndvPersonalAddressValue> contacts,
            List<IndvGroupAddressValue> groups, List<IndvOneTouchKeyValue> keys)
        {
            // departmentIds maps each old department id to its new negative id. The counter next
            // starts at -1 and is shared by all kinds, so no two items in one call get the same
            // temporary id. Example: departments 4 and 7 become -1 and -2, and the first contact
            // then gets -3.
            var departmentIds = new Dictionary<int, int>();
            var next = -1;
            foreach (var property in properties)
            {
                departmentIds[property.IndvID] = next;
                property.IndvID = next--;
            }

            var contactIds = new Dictionary<(int, int), int>();
            var groupIds = new Dictionary<(int, int), int>();
            foreach (var contact in contacts)
            {
                // A contact whose department id does not parse is filed under department 0.
                var indvId = int.TryParse(contact.IndvID, out var parsed) ? parsed : 0;
                // The key is (old department, old contact id) because contact ids repeat across
                // departments.
                contactIds[(indvId, contact.Id)] = next;
                contact.Id = next--;
                // A contact whose department is not among the given departments keeps its
                // department id.
                if (departmentIds.TryGetValue(indvId, out var department))
                {
                    contact.IndvID = department.ToString();
                }
            }
            foreach (var group in groups)
            {
                var indvId = group.IndvID;
                groupIds[(indvId, group.Id)] = next;
                group.Id = next--;
                // Member ids are matched against contacts of the group's old department, which is
                // captured before the group's own department id is replaced below.
                group.IdMail = RenameMembers(group.IdMail, indvId, contactIds);
                group.IdFAX = RenameMembers(group.IdFAX, indvId, contactIds);
                group.IdFTP = RenameMembers(group.IdFTP, indvId, contactIds);
                group.IdSMB = RenameMembers(group.IdSMB, indvId, contactIds);
                group.IdIFax = RenameMembers(group.IdIFax, indvId, contactIds);
                if (departmentIds.TryGetValue(indvId, out var department))
                {
                    group.IndvID = department;
                }
            }
            foreach (var key in keys)
            {
                // A key points at a group or a contact through AddressId. It is looked up in the
                // matching map under its old department id, which is why IndvID is replaced only
                // afterwards. The key's own Id is not changed.
                var ids = key.AddressType == OneTouchAddressType.GROUP ? groupIds : contactIds;
                if (ids.TryGetValue((key.IndvID, key.AddressId), out var id))
                {
                    key.AddressId = id;
                }
                if (departmentIds.TryGetValue(key.IndvID, out var department))
                {
                    key.IndvID = department;
                }
            }
        }

        /// <summary>
        /// Changes the array in place and returns the same array. A null array comes back as null,
        /// and members without a new id keep the old one.
        /// </summary>
        private static int[] RenameMembers(int[] members, int indvId, Dictionary<(int, int), int> contactIds)
        {
            for (var i = 0; members != null && i < members.Length; i++)
            {
                if (contactIds.TryGetValue((indvId, members[i]), out var id))
                {
                    members[i] = id;
                }
            }
            return members;
        }

        /// <summary>
        /// Added items come before edited ones; a null SubmittingData or a null list adds nothing.
        /// </summary>
        private static List<T> Items<T>(SubmittingData<T> data) where T : IAddressBookIndividualItem
        {
            var items = new List<T>();
            if (data == null)
            {
                return items;
            }
            items.AddRange(data.AddedItems ?? Enumerable.Empty<T>());
            items.AddRange(data.EditedItems ?? Enumerable.Empty<T>());
            return items;
        }

        private static SubmitResultModel CreateResult(IAddressBookIndividualController controller, IEnumerable<IndvAddressValue> properties,
            IEnumerable<IndvPersonalAddressValue> contacts, IEnumerable<IndvGroupAddressValue> groups, IEnumerable<IndvOneTouchKeyValue> keys)
        {
            // The controller's results are copied, so adding the OK entries below leaves
            // controller.Results unchanged.
            var results = (controller.Results ?? new List<SubOperation>()).ToList();
            // An item counts as failed when any result of its type carries its id, whatever that
            // result's status. Every other item gets a new OK entry with its display name.
            bool Failed(SubOperationType type, int id) => results.Any(r => r.Type == type && r.ItemId == id);

            var done = new List<SubOperation>();
            done.AddRange(properties.Where(p => !Failed(SubOperationType.AddIndvProperty, p.IndvID)).Select(p => new SubOperation(SubOperationType.AddIndvProperty, OperationStatusInfo.OK, p.IndvID, p.DisplayName)));
            done.AddRange(contacts.Where(c => !Failed(SubOperationType.AddIndvPersonalAddress, c.Id)).Select(c => new SubOperation(SubOperationType.AddIndvPersonalAddress, OperationStatusInfo.OK, c.Id, c.DisplayName)));
            done.AddRange(groups.Where(g => !Failed(SubOperationType.AddIndvGroup, g.Id)).Select(g => new SubOperation(SubOperationType.AddIndvGroup, OperationStatusInfo.OK, g.Id, g.DisplayName)));
            done.AddRange(keys.Where(k => !Failed(SubOperationType.AddIndvOneTouchKey, k.Id)).Select(k => new SubOperation(SubOperationType.AddIndvOneTouchKey, OperationStatusInfo.OK, k.Id, k.DisplayName)));
            results.AddRange(done);

            // An empty result list, for example when there was nothing to submit, still yields one
            // OK GET_ADDRESS_BOOK_INDIVIDUAL entry.
            if (results.Count == 0)
            {
                results.Add(new SubOperation(SubOperationType.GET_ADDRESS_BOOK_INDIVIDUAL, OperationStatusInfo.OK, -1, string.Empty));
            }
            return new SubmitResultModel(results);
        }

        /// <summary>
        /// When two items share a type and id, the later item's submitted id replaces the earlier
        /// one.
        /// </summary>
        private static void AddSubmittedIds<T>(Dictionary<(SubOperationType, int), int> submittedIds, IEnumerable<T> items, SubOperationType type, Func<T, int> id, Func<T, int> submittedId)
        {
            foreach (var item in items ?? Enumerable.Empty<T>())
            {
                submittedIds[(type, id(item))] = submittedId(item);
            }
        }

        /// <summary>
        /// Value is the mapped submitted id when the map has the result's type and item id, and
        /// otherwise the item id itself. Example: result (AddIndvGroup, -3) with a map entry of 8
        /// shows "8". Both None and OK count as success.
        /// </summary>
        private static OperationDetailedJSONResult CreateReport(SubmitResultModel resultModel, Dictionary<(SubOperationType, int), int> submittedIds)
        {
            return new OperationDetailedJSONResult
            {
                SubOperation = (resultModel?.ExecutedSubOperations ?? new List<SubOperation>()).Select(s => new SubOperationDetailedJSONResult
                {
                    Type = s.Type,
                    Name = s.ItemName,
                    Value = (submittedIds.TryGetValue((s.Type, s.ItemId), out var submittedId) ? submittedId : s.ItemId).ToString(),
                    Result = s.StatusInfo == OperationStatusInfo.OK || s.StatusInfo == OperationStatusInfo.None ? OperationStatus.Success : OperationStatus.Failed,
                    Reason = s.StatusInfo
                }).ToList()
            };
        }

        #endregion
    }
}
