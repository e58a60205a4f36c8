/*
 * Runs the worker's address book jobs on one device, always through the
 * IDeviceAddressBookController it is handed. Every change (AddItems, SubmitAddressBook) hands a
 * SubmittingDataModel to DataSubmitter and turns the controller's Results into a SubmitResultModel
 * with CreateResult. It then reads the device back through GetAddressBook, so the database copy
 * follows the device. Reading goes through ReadAddressBook and then the data access, and export
 * reads the same way before writing a CSV to file storage. The report methods turn a
 * SubmitResultModel into an OperationDetailedJSONResult that names each item by the id the caller
 * sent.
 */
using VELRITIX.AccessDevice.AddressBookController;
using VELRITIX.AccessDevice.AddressBookController.Exceptions;
using VELRITIX.AccessDevice.AddressBookController.Helpers.Export;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.DataAccess.Data.Abstract;
using VELRITIX.Service.Device.Filters;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using VELRITIX.Utility.DomainModel.AutomaticConfiguration.FeatureModels;
using VELRITIX.Utility.DomainModel.Device;
using VELRITIX.Worker.AddressBook.Helpers;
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
using AddressBookModel = VELRITIX.AccessDevice.AddressBookController.ModelHandling.AddressBookModel;
using MergingOptions = VELRITIX.Utility.DomainModel.AddressBook.MergingOptions;
using SubmittingDataModel = VELRITIX.Utility.DomainModel.AddressBook.AddressBookSubmittingData;

namespace VELRITIX.Worker.AddressBook.Services
{
    /// <summary>
    /// The address book operations of the worker on one device, through the device's address book
    /// controller: read (and keep in the database), export, add and submit. Adding and submitting go
    /// through the data submitter; each item the controller reports no failure for is reported as
    /// done.
    /// </summary>
    public class AddressBookWorkerService : IAddressBookWorkerService
    {
        /// <summary>
        /// Logger and file storage are resolved from the IoC container on first use and then kept,
        /// while the data access below is resolved anew on every access.
        /// </summary>
        private readonly Lazy<ILogger<AddressBookWorkerService>> lazyLogger = IoC.Instance().GetLazy<ILogger<AddressBookWorkerService>>();
        private readonly Lazy<IFileStorage> lazyFileStorage = IoC.Instance().GetLazy<IFileStorage>();
        private readonly DeviceAdaptorParamsProvider deviceAdaptorParamsProvider = new DeviceAdaptorParamsProvider();

        private ILogger<AddressBookWorkerService> Logger => lazyLogger.Value;

        private IAddressBookDataAccess AddressBookDataAccess => IoC.Instance().Get<IAddressBookDataAccess>();

        private IFileStorage FileStorage => lazyFileStorage.Value;

        public DeviceAdaptorParams GetAddaptorsParams(string deviceId)
        {
            return deviceAdaptorParamsProvider.GetAdaptorParams(deviceId);
        }

        #region Device operations

        /// <summary>
        /// Adds the items of a configuration as the merging option says: FullOverwrite clears the
        /// device's address book first, SmartMerge edits the items whose slot the device already
        /// uses and adds the others, AutoGenerate lets every item take a free slot; otherwise each
        /// item goes to its own slot.
        /// </summary>
        public SubmitResultModel AddItems(string deviceId, AddressBookConfigurationInfo addressBookInfo, IDeviceAddressBookController controller, Action<int> updateOperationProgress)
        {
            // Null collections become empty lists, and copying to lists lets the merge code
            // enumerate them more than once. The items themselves are still the caller's objects,
            // so ids changed by AutoGenerate are changed in addressBookInfo too.
            var addressBook = addressBookInfo.AddressBook;
            var contacts = (addressBook.Contacts ?? Enumerable.Empty<PersonalAddressValue>()).ToList();
            var groups = (addressBook.Groups ?? Enumerable.Empty<GroupAddressValue>()).ToList();
            var keys = (addressBook.Keys ?? Enumerable.Empty<OneTouchKeyValue>()).ToList();

            try
            {
                // EditedItems are reset to empty lists, so unless SmartMerge splits the items, the
                // submitter gets only what the SubmittingDataModel constructor put into the data.
                var data = new SubmittingDataModel(contacts, groups, keys);
                data.Contacts.EditedItems = new List<PersonalAddressValue>();
                data.Groups.EditedItems = new List<GroupAddressValue>();
                data.Keys.EditedItems = new List<OneTouchKeyValue>();

                switch (addressBookInfo.MergingOptions)
                {
                    case MergingOptions.FullOverwrite:
                        // FullOverwrite empties the address book before the submit, and it empties
                        // the one-touch keys too, but only where the controller supports them.
                        controller.ClearAddressBook();
                        if (controller.IsSupportOneTouchKey)
                        {
                            controller.ClearOneTouchKey();
                        }
                        break;

                    case MergingOptions.SmartMerge:
                        // The split is by id: with device contacts 1 and 2 and configured contacts
                        // 2 and 5, contact 5 goes to AddedItems and contact 2 to EditedItems.
                        // Groups and keys split the same way, and without one-touch key support
                        // keyIds is empty, so every key counts as added.
                        var contactIds = controller.GetContactIds();
                        var groupIds = controller.GetGroupIds();
                        var keyIds = controller.IsSupportOneTouchKey
                            ? (controller.LoadOneTouchKeyData() ?? Enumerable.Empty<OneTouchKeyValue>()).Select(k => k.Id).ToList()
                            : new List<int>();
                        data.Contacts.AddedItems = contacts.Where(c => !contactIds.Contains(c.Id)).ToList();
                        data.Contacts.EditedItems = contacts.Where(c => contactIds.Contains(c.Id)).ToList();
                        data.Groups.AddedItems = groups.Where(g => !groupIds.Contains(g.Id)).ToList();
                        data.Groups.EditedItems = groups.Where(g => groupIds.Contains(g.Id)).ToList();
                        data.Keys.AddedItems = keys.Where(k => !keyIds.Contains(k.Id)).ToList();
                        data.Keys.EditedItems = keys.Where(k => keyIds.Contains(k.Id)).ToList();
                        break;

                    case MergingOptions.AutoGenerate:
                        // The data already holds these same item objects, so the temporary ids set
                        // here are the ones the submitter sees.
                        GiveTemporaryIds(contacts, groups, keys);
                        break;
                }

                // CreateResult reads the outcome of this submit from controller.Results.
                new DataSubmitter(controller).SubmitData(data, updateOperationProgress);
            }
            catch (AddressBookControllerException ex)
            {
                Logger.LogError(ex, "AddItems(): address book controller error. DeviceId - {0}", LogProtector.Hash(deviceId));
                // One entry stands for the whole failed call: it is typed AddContact, with item id
                // -1 and no name, so the result carries the controller's status. Other exception
                // types are not caught and leave the method before the result and the read-back.
                controller.Results.Add(new SubOperation(SubOperationType.AddContact, ex.StatusInfo, -1, string.Empty));
            }
            catch (DeviceControllerTimeoutException ex)
            {
                Logger.LogError(ex, "AddItems(): device timeout. DeviceId - {0}", LogProtector.Hash(deviceId));
                controller.Results.Add(new SubOperation(SubOperationType.AddContact, OperationStatusInfo.Timeout, -1, string.Empty));
            }

            // The result is taken from controller.Results before the read-back, which goes through
            // the same controller. The read-back runs even after a caught failure.
            var result = CreateResult(controller, contacts, groups, keys, SubOperationType.AddContact, SubOperationType.AddGroup, SubOperationType.AddOneTouchKey);
            RefreshDatabase(deviceId, controller);
            return result;
        }

        public VELRITIX.Utility.DomainModel.AddressBook.AddressBook GetAddressBook(string deviceId, IDeviceAddressBookController controller, ref OperationStatusInfo statusInfo)
        {
            try
            {
                var addressBook = ReadAddressBook(controller);
                // Encryption keys are asked for only when the controller shows fax encryption;
                // otherwise an empty list is saved with the book.
                var encryptionKeys = controller.IsFaxEncriptionVisible() ? controller.GetAvailableEncryptionKeys() : new List<int>();
                // A failed save is only logged, so the status stays OK and the book read from the
                // device is still returned.
                if (!AddressBookDataAccess.RefreshAddressBook(deviceId, addressBook, encryptionKeys))
                {
                    Logger.LogWarning("GetAddressBook(): the address book was not saved. DeviceId - {0}", LogProtector.Hash(deviceId));
                }
                statusInfo = OperationStatusInfo.OK;
                return addressBook;
            }
            catch (AddressBookControllerException ex)
            {
                Logger.LogError(ex, "GetAddressBook(): address book controller error. DeviceId - {0}", LogProtector.Hash(deviceId));
                statusInfo = ex.StatusInfo;
            }
            catch (DeviceControllerTimeoutException ex)
            {
                Logger.LogError(ex, "GetAddressBook(): device timeout. DeviceId - {0}", LogProtector.Hash(deviceId));
                statusInfo = OperationStatusInfo.Timeout;
            }
            catch (Exception ex)
            {
                Logger.LogError(ex, "GetAddressBook(): error. DeviceId - {0}", LogProtector.Hash(deviceId));
                statusInfo = OperationStatusInfo.GENERAL_ERROR;
            }
            // This is reached only after a caught exception, so callers must check statusInfo or
            // the null.
            return null;
        }

        /// <summary>
        /// Exports the contacts, groups or one-touch keys (by T) of the device, or those of them with
        /// the selected ids, as a CSV file in the file storage; the file's id is returned.
        /// </summary>
        public string ExportAddressBook<T>(string deviceId, HashSet<int> selectedIds, IDeviceAddressBookController controller, string userLanguage, ref OperationStatusInfo statusInfo)
        {
            // Export always reads the device live, which also refreshes the database copy. A
            // failed read returns null with the status GetAddressBook set.
            var addressBook = GetAddressBook(deviceId, controller, ref statusInfo);
            if (statusInfo != OperationStatusInfo.OK || addressBook == null)
            {
                return null;
            }

            string csv;
            string name;
            // ReadAddressBook always fills all three lists, so the filters below never meet null,
            // and a null selectedIds exports every item.
            if (typeof(T) == typeof(PersonalAddressValue))
            {
                csv = new ContactsExporter(userLanguage).Export(addressBook.Contacts.Where(c => selectedIds == null || selectedIds.Contains(c.Id)));
                name = "contacts.csv";
            }
            else if (typeof(T) == typeof(GroupAddressValue))
            {
                csv = new GroupsExporter(userLanguage).Export(addressBook.Groups.Where(g => selectedIds == null || selectedIds.Contains(g.Id)));
                name = "groups.csv";
            }
            else if (typeof(T) == typeof(OneTouchKeyValue))
            {
                csv = new KeysExporter(userLanguage).Export(addressBook.Keys.Where(k => selectedIds == null || selectedIds.Contains(k.Id)));
                name = "one_touch_keys.csv";
            }
            else
            {
                // An unsupported T is found only after the device has been read and the database
                // refreshed.
                statusInfo = OperationStatusInfo.NOT_SUPPORTED_OPERATION_TYPE;
                return null;
            }

            // The CSV goes in as UTF-8 bytes, and the call blocks on the storage task with Result,
            // so a storage failure surfaces from this method as an AggregateException.
            var stored = FileStorage.StoreFile(new FileDescriptor
            {
                FileStream = new MemoryStream(Encoding.UTF8.GetBytes(csv)),
                FileType = FileType.CSVExport,
                FriendlyFileName = name
            }).Result;
            return stored.UniqueFileIdentifier;
        }

        public SubmitResultModel SubmitAddressBook(string deviceId, SubmittingDataModel addressBook, IDeviceAddressBookController controller, Action<int> updateOperationProgress)
        {
            try
            {
                // Unlike AddItems, there is no merge step here: the caller's added and edited
                // items go to the submitter as they are.
                new DataSubmitter(controller).SubmitData(addressBook, updateOperationProgress);
            }
            catch (AddressBookControllerException ex)
            {
                Logger.LogError(ex, "SubmitAddressBook(): address book controller error. DeviceId - {0}", LogProtector.Hash(deviceId));
                controller.Results.Add(new SubOperation(SubOperationType.AddContact, ex.StatusInfo, -1, string.Empty));
            }
            catch (DeviceControllerTimeoutException ex)
            {
                Logger.LogError(ex, "SubmitAddressBook(): device timeout. DeviceId - {0}", LogProtector.Hash(deviceId));
                controller.Results.Add(new SubOperation(SubOperationType.AddContact, OperationStatusInfo.Timeout, -1, string.Empty));
            }

            // Added items come before edited ones, and both are reported with the Add types,
            // because CreateResult matches failures by type and id.
            var contacts = Items(addressBook.Contacts);
            var groups = Items(addressBook.Groups);
            var keys = Items(addressBook.Keys);
            var result = CreateResult(controller, contacts, groups, keys, SubOperationType.AddContact, SubOperationType.AddGroup, SubOperationType.AddOneTouchKey);
            RefreshDatabase(deviceId, controller);
            return result;
        }

        /// <summary>
        /// addressBook is assigned only when the database has a copy; on false it keeps whatever
        /// the caller passed in.
        /// </summary>
        public bool TryGetAddressBookFromDatabase(string deviceId, ref VELRITIX.Utility.DomainModel.AddressBook.AddressBook addressBook)
        {
            var stored = AddressBookDataAccess.GetAddressBook(deviceId);
            if (stored == null)
            {
                return false;
            }
            addressBook = stored;
            return true;
        }

        /// <summary>
        /// The reading of a name (subname) is kept for Japanese, Chinese and Korean, as the device
        /// controller's CommonDefinition.IsSubnameAvailable decides for the UI culture; a device of
        /// unknown generation has no address book model to keep it in.
        /// </summary>
        public bool IsModelSupportSubname(AddressBookModel.DeviceGenerations generation, string lang)
        {
            // Any known generation passes, and the language alone then decides by prefix: "ja-JP",
            // "zh-Hant" or "ko" give true, while "en-US", null or empty give false.
            if (generation == AddressBookModel.DeviceGenerations.Unknown || string.IsNullOrEmpty(lang))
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
        /// The report of an operation that did not reach the device: one entry with its status;
        /// the parameters sent are kept with it.
        /// </summary>
        public OperationDetailedJSONResult GetOperationResult(string parameters, OperationStatusInfo reason, OperationStatus status)
        {
            // The entry is always typed AddressBookGet, whatever operation failed to reach the
            // device.
            return new OperationDetailedJSONResult
            {
                SubOperation = new[]
                {
                    new SubOperationDetailedJSONResult
                    {
                        Type = SubOperationType.AddressBookGet,
                        Value = parameters,
                        Result = status,
                        Reason = reason
                    }
                }
            };
        }

        public OperationDetailedJSONResult GetAddItemsOperationResult(VELRITIX.Utility.DomainModel.AddressBook.AddressBook addressBookInfo, SubmitResultModel resultModel)
        {
            // Maps each item's current (type, id) to the id it was submitted with. A repeated key
            // keeps the last item's SubmittedId, and a null book leaves the map empty, so each
            // entry then shows its own id.
            var submittedIds = new Dictionary<(SubOperationType, int), int>();
            AddSubmittedIds(submittedIds, addressBookInfo?.Contacts, SubOperationType.AddContact, c => c.Id, c => c.SubmittedId);
            AddSubmittedIds(submittedIds, addressBookInfo?.Groups, SubOperationType.AddGroup, g => g.Id, g => g.SubmittedId);
            AddSubmittedIds(submittedIds, addressBookInfo?.Keys, SubOperationType.AddOneTouchKey, k => k.Id, k => k.SubmittedId);
            return CreateReport(resultModel, submittedIds);
        }

        public OperationDetailedJSONResult GetSubmitOperationResult(SubmittingDataModel addressBookInfo, SubmitResultModel resultModel)
        {
            var submittedIds = new Dictionary<(SubOperationType, int), int>();
            // Added and edited items are mapped alike, all under the Add types that
            // SubmitAddressBook reported them with.
            AddSubmittedIds(submittedIds, Items(addressBookInfo?.Contacts), SubOperationType.AddContact, c => c.Id, c => c.SubmittedId);
            AddSubmittedIds(submittedIds, Items(addressBookInfo?.Groups), SubOperationType.AddGroup, g => g.Id, g => g.SubmittedId);
            AddSubmittedIds(submittedIds, Items(addressBookInfo?.Keys), SubOperationType.AddOneTouchKey, k => k.Id, k => k.SubmittedId);
            return CreateReport(resultModel, submittedIds);
        }

        #endregion

        #region Helpers

        /// <summary>
        /// Contacts and groups are read through their table of contents (1-based), each then in
        /// full; one-touch keys only where the device has them.
        /// </summary>
        private static VELRITIX.Utility.DomainModel.AddressBook.AddressBook ReadAddressBook(IDeviceAddressBookController controller)
        {
            // The controller answers from what it has loaded from the device.
            controller.LoadDataViaCallBack(null);
            var contacts = new List<PersonalAddressValue>();
            // Indexes run from 1 to the count inclusive, and the count is asked again on each
            // pass. An index with no table-of-contents entry is skipped, and when the full record
            // cannot be read the TOC entry is kept instead.
            for (var index = 1; index <= controller.GetPersonalRecordsCount(); index++)
            {
                var toc = controller.GetPersonalTOCRecord(index);
                if (toc != null)
                {
                    contacts.Add(controller.GetPersonalRecord(toc.Id) ?? toc);
                }
            }

            var groups = new List<GroupAddressValue>();
            for (var index = 1; index <= controller.GetGroupRecordsCount(); index++)
            {
                var toc = controller.GetGroupTOCRecord(index);
                if (toc != null)
                {
                    groups.Add(controller.GetGroupRecord(toc.Id) ?? toc);
                }
            }

            // A null key list from the controller counts as no keys.
            var keys = controller.IsSupportOneTouchKey
                ? (controller.LoadOneTouchKeyData() ?? Enumerable.Empty<OneTouchKeyValue>()).ToList()
                : new List<OneTouchKeyValue>();

            return new VELRITIX.Utility.DomainModel.AddressBook.AddressBook { Contacts = contacts, Groups = groups, Keys = keys };
        }

        /// <summary>
        /// The database keeps the device's address book as the device holds it after a change; a
        /// failed read-back is only logged, the change itself has been reported.
        /// </summary>
        private void RefreshDatabase(string deviceId, IDeviceAddressBookController controller)
        {
            // statusInfo starts OK and GetAddressBook overwrites it. The book it returns is not
            // needed here, only its save to the database.
            var statusInfo = OperationStatusInfo.OK;
            GetAddressBook(deviceId, controller, ref statusInfo);
            if (statusInfo != OperationStatusInfo.OK)
            {
                Logger.LogWarning("RefreshDatabase(): the address book was not read back ({0}). DeviceId - {1}", statusInfo, LogProtector.Hash(deviceId));
            }
        }

        /// <summary>
        /// Negative ids are the data submitter's temporary ids: each item then takes a free slot,
        /// and the group members and keys that named the item follow it.
        /// </summary>
        private static void GiveTemporaryIds(List<PersonalAddressValue> contacts, List<GroupAddressValue> groups, List<OneTouchKeyValue> keys)
        {
            // Contacts and groups share one counter, so no two items get the same negative id:
            // contacts 4 and 9 become -1 and -2, and a group 2 becomes -3.
            var contactIds = new Dictionary<int, int>();
            var groupIds = new Dictionary<int, int>();
            var next = -1;
            foreach (var contact in contacts)
            {
                contactIds[contact.Id] = next;
                contact.Id = next--;
            }
            foreach (var group in groups)
            {
                groupIds[group.Id] = next;
                group.Id = next--;
                // Member arrays are changed in place: a group whose IdMail was [9, 11] now holds
                // [-2, 11], because contact 11 is not in this configuration.
                RenameMembers(group.IdMail, contactIds);
                RenameMembers(group.IdFAX, contactIds);
                RenameMembers(group.IdFTP, contactIds);
                RenameMembers(group.IdSMB, contactIds);
                RenameMembers(group.IdIFax, contactIds);
            }
            foreach (var key in keys)
            {
                // By its AddressType, a key follows the contact or group it points to, so a key
                // pointing at group 2 now points at -3. The key's own Id is left as it was, and an
                // AddressId not in the maps is kept.
                var ids = key.AddressType == OneTouchAddressType.GROUP ? groupIds : contactIds;
                if (ids.TryGetValue(key.AddressId, out var id))
                {
                    key.AddressId = id;
                }
            }
        }

        private static void RenameMembers(int[] members, Dictionary<int, int> contactIds)
        {
            // A null member list is skipped by the loop condition.
            for (var i = 0; members != null && i < members.Length; i++)
            {
                if (contactIds.TryGetValue(members[i], out var id))
                {
                    members[i] = id;
                }
            }
        }

        private static List<T> Items<T>(SubmittingData<T> data) where T : IAddressBookItem
        {
            var items = new List<T>();
            if (data == null)
            {
                return items;
            }
            // Added items come first, then edited ones, and a null list adds nothing.
            items.AddRange(data.AddedItems ?? Enumerable.Empty<T>());
            items.AddRange(data.EditedItems ?? Enumerable.Empty<T>());
            return items;
        }

        /// <summary>
        /// The failures the controller reports come first (it reports every item, a done one with
        /// Success), then an OK entry for every other item, so the result's status is the first
        /// failure, or OK.
        /// </summary>
        private static SubmitResultModel CreateResult(IDeviceAddressBookController controller, IEnumerable<PersonalAddressValue> contacts, IEnumerable<GroupAddressValue> groups,
            IEnumerable<OneTouchKeyValue> keys, SubOperationType contactType, SubOperationType groupType, SubOperationType keyType)
        {
            // Success entries are dropped here and an OK entry is rebuilt for each item instead,
            // so a controller entry for an item not in the lists survives only if it is a failure.
            // For example, contacts 1, 2 and 3 with a failure for contact 2 give [failure 2, OK 1,
            // OK 3].
            var results = (controller.Results ?? new List<SubOperation>()).Where(r => r.StatusInfo != OperationStatusInfo.Success).ToList();
            bool Failed(SubOperationType type, int id) => results.Any(r => r.Type == type && r.ItemId == id);

            var done = new List<SubOperation>();
            done.AddRange(contacts.Where(c => !Failed(contactType, c.Id)).Select(c => new SubOperation(contactType, OperationStatusInfo.OK, c.Id, c.DisplayName)));
            done.AddRange(groups.Where(g => !Failed(groupType, g.Id)).Select(g => new SubOperation(groupType, OperationStatusInfo.OK, g.Id, g.DisplayName)));
            done.AddRange(keys.Where(k => !Failed(keyType, k.Id)).Select(k => new SubOperation(keyType, OperationStatusInfo.OK, k.Id, k.DisplayName)));
            results.AddRange(done);

            // With no items and no failures, one AddressBookGet OK entry is added, so the result
            // is never empty.
            if (results.Count == 0)
            {
                results.Add(new SubOperation(SubOperationType.AddressBookGet, OperationStatusInfo.OK, -1, string.Empty));
            }
            return new SubmitResultModel(results);
        }

        private static void AddSubmittedIds<T>(Dictionary<(SubOperationType, int), int> submittedIds, IEnumerable<T> items, SubOperationType type, Func<T, int> id, Func<T, int> submittedId)
        {
            foreach (var item in items ?? Enumerable.Empty<T>())
            {
                // This uses indexer assignment, so a duplicate key overwrites the earlier value
                // instead of throwing.
                submittedIds[(type, id(item))] = submittedId(item);
            }
        }

        /// <summary>
        /// Each entry names the item by the id it was sent with (its Value), as the caller knows it.
        /// </summary>
        private static OperationDetailedJSONResult CreateReport(SubmitResultModel resultModel, Dictionary<(SubOperationType, int), int> submittedIds)
        {
            // A null result model gives an empty report. Value is the submitted id when the map
            // has one, so a contact with Id 3 and SubmittedId 12 shows "12". OK and None count as
            // Success, every other status counts as Failed, and the status itself goes in Reason.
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
