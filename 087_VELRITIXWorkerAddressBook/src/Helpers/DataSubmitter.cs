/*
 * Pushes a batch of contact, group and one-touch key changes to a device through
 * IDeviceAddressBookController, and records per-item failures in the controller's Results list.
 * SubmitData runs fixed stages in order: group deletions, then contact deletions, additions and
 * edits, then group additions and edits, then one-touch keys if the device supports them. New
 * items with negative temporary ids get a free device index. The mapping from temporary id to real
 * index is kept in _presentedGroupIds so that groups and keys processed later can have their
 * references rewritten. Each stage starts with LoadDataViaCallBack(null) and ends with its own
 * Submit.
 */
using System.Linq;
using VELRITIX.AccessDevice.AddressBookController;
using VELRITIX.AccessDevice.AddressBookController.Exceptions;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBook.Enums;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.Worker.AddressBook.Helpers;

public partial class DataSubmitter(IDeviceAddressBookController controller)
{
    private IDeviceAddressBookController _addressBookController = controller;

    /// <summary>
    /// Maps a negative temporary id to the index it was given. Both new contacts and new groups
    /// write into it, and group member arrays and one-touch keys read from it, so a contact's or
    /// group's temporary id must be mapped before anything that refers to it is converted.
    /// </summary>
    private readonly Dictionary<int, int> _presentedGroupIds = [];

    /// <summary>
    /// The callback receives 40, then 60, then 80 only when one-touch keys are supported, so a
    /// device without them stops at 60 here.
    /// </summary>
    public void SubmitData(AddressBookSubmittingData addressBook, Action<int> updateOperationProgress)
    {
        updateOperationProgress(40);
        // Collects the non-negative ids of groups about to be added so contacts cannot take those
        // indexes first. Contacts and groups draw from the same pool of unused indexes.
        var addedIndexes = addressBook.Groups.AddedItems.Where(x => x.Id >= 0).Select(x => x.Id).ToList();
        this.SubmitGroups(addressBook.Groups);
        this.SubmitAddresses(addressBook.Contacts, addedIndexes);
        updateOperationProgress(60);
        // Group additions and edits run after contacts on purpose: by then every new contact has
        // its real index in _presentedGroupIds, and group member arrays holding temporary contact
        // ids can be rewritten.
        this.SubmitGroupsEditing(addressBook.Groups);
        if (_addressBookController.IsSupportOneTouchKey)
        {
            updateOperationProgress(80);
            this.SubmitKeys(addressBook);
        }
    }

    /// <summary>
    /// Null addresses skip the whole stage. Deletions are submitted before additions, and additions
    /// before edits, each in a separate Submit.
    /// </summary>
    private void SubmitAddresses(SubmittingData<PersonalAddressValue>? addresses, List<int> addedGroupIndexes)
    {
        if (addresses != null)
        {
            _addressBookController.LoadDataViaCallBack(null);
            if (addresses.DeletedItems != null && addresses.DeletedItems.Any())
            {
                foreach (var deletedAddressId in addresses.DeletedItems.Select(x => x.Id).ToList())
                {
                    _addressBookController.RemovePersonalRecord(deletedAddressId);
                }

                _addressBookController.Submit();
            }

            if (addresses.AddedItems != null && addresses.AddedItems.Any())
            {
                try
                {
                    this.SubmitAddedAddresses(addresses.AddedItems, addedGroupIndexes);
                }
                catch (MaxIdReachedException)
                {
                    // Only reached when no unused index exists at all: every added contact is then
                    // reported as MaxIdReached under its SubmittedId, and nothing of the batch is
                    // added.
                    this.AddSubOperationsResult(addresses.AddedItems, OperationStatusInfo.MaxIdReached, SubOperationType.AddContact);
                }
            }

            if (addresses.EditedItems != null && addresses.EditedItems.Any())
            {
                foreach (var address in addresses.EditedItems)
                {
                    _addressBookController.EditPersonalRecord(address);
                }

                _addressBookController.Submit();
            }
        }
    }

    private void SubmitAddedAddresses(IEnumerable<PersonalAddressValue> addedItems, List<int> addedGroupIndexes)
    {
        // Example: unused indexes [5, 6, 7] with a pending group at 6 leave [5, 7]. A contact
        // added with Id 5 removes 5, leaving [7].
        var availableIndexesForAddresses = this.GetAvailableIndexesForAddresses()
            .Where(x => !addedGroupIndexes.Contains(x)).ToList();
        // Items that already carry a non-negative id are added as they are; their index is only
        // struck from the free list, with no check that it was free.
        foreach (var address in addedItems.ToList().Where(x => x.Id >= 0))
        {
            if (availableIndexesForAddresses.Contains(address.Id))
            {
                availableIndexesForAddresses.Remove(address.Id);
            }

            _addressBookController.AddPersonalRecord(address);
        }

        // Continuing the example, temporary contact -1 gets index 7 and the map gains {-1: 7}. A
        // second temporary contact -2 then finds the list empty and is reported as MaxIdReached.
        foreach (var unsavedAddress in addedItems.ToList().Where(x => x.Id < 0))
        {
            var unsavedIndex = unsavedAddress.Id;
            if (!availableIndexesForAddresses.Any())
            {
                _addressBookController.Results.Add(new SubOperation(SubOperationType.AddContact,
                    OperationStatusInfo.MaxIdReached, unsavedIndex, unsavedAddress.DisplayName));
            }
            else if (_presentedGroupIds.ContainsKey(unsavedIndex))
            {
                // A temporary id that is already mapped, whether by an earlier contact or group,
                // is rejected rather than mapped twice, since Dictionary.Add would throw on the
                // duplicate key.
                _addressBookController.Results.Add(new SubOperation(SubOperationType.AddContact,
                    OperationStatusInfo.AddressWithSameIndexAlreadyAdded, unsavedIndex,
                    unsavedAddress.DisplayName));
            }
            else
            {
                // The lowest remaining free index is taken first, so assignment follows the order
                // of the controller's unused-index list.
                unsavedAddress.Id = availableIndexesForAddresses[0];
                availableIndexesForAddresses.RemoveAt(0);
                _addressBookController.AddPersonalRecord(unsavedAddress);
                _presentedGroupIds.Add(unsavedIndex, unsavedAddress.Id);
            }
        }

        _addressBookController.Submit();
    }

    private void SubmitGroups(SubmittingData<GroupAddressValue>? groups)
    {
        if (groups != null)
        {
            _addressBookController.LoadDataViaCallBack(null);
            if (groups.DeletedItems != null && groups.DeletedItems.Any())
            {
                foreach (var deletedIndex in groups.DeletedItems.Select(x => x.Id).ToList())
                {
                    _addressBookController.RemoveGroupRecord(deletedIndex);
                }

                _addressBookController.Submit();
            }
        }
    }

    private void SubmitGroupsEditing(SubmittingData<GroupAddressValue>? groups)
    {
        if (groups != null)
        {
            _addressBookController.LoadDataViaCallBack(null);
            if (groups.AddedItems != null && groups.AddedItems.Any())
            {
                try
                {
                    this.SubmitAddedGroups(groups.AddedItems);
                }
                catch (MaxIdReachedException)
                {
                    this.AddSubOperationsResult(groups.AddedItems, OperationStatusInfo.MaxGroupIdReached, SubOperationType.AddGroup);
                }
            }

            if (groups.EditedItems != null && groups.EditedItems.Any())
            {
                foreach (var group in groups.EditedItems)
                {
                    // Edited groups may also list temporary ids of newly added contacts or groups,
                    // so they are converted before the edit is sent.
                    ConvertGroupIndexesAfterSubmitting(group, _presentedGroupIds);
                    _addressBookController.EditGroupRecord(group);
                }

                _addressBookController.Submit();
            }
        }
    }

    private void SubmitAddedGroups(IEnumerable<GroupAddressValue> addedItems)
    {
        // The free list is fetched again here, after contacts have been submitted, and is not
        // filtered by addedGroupIndexes.
        var availableIndexesForGroups = this.GetAvailableIndexesForAddresses();
        foreach (var group in addedItems.ToList().Where(x => x.Id >= 0))
        {
            if (availableIndexesForGroups.Contains(group.Id))
            {
                availableIndexesForGroups.Remove(group.Id);
            }

            // Member arrays are rewritten in place before the record is added, so the device
            // receives real indexes for every member that was mapped.
            ConvertGroupIndexesAfterSubmitting(group, _presentedGroupIds);
            _addressBookController.AddGroupRecord(group);
        }

        // Members are converted before the group's own temporary id is read; the conversion
        // touches only the member arrays, not Id.
        foreach (var unsavedGroup in addedItems.ToList().Where(x => x.Id < 0))
        {
            ConvertGroupIndexesAfterSubmitting(unsavedGroup, _presentedGroupIds);
            var unsavedIndex = unsavedGroup.Id;
            if (!availableIndexesForGroups.Any())
            {
                _addressBookController.Results.Add(new SubOperation(SubOperationType.AddGroup,
                    OperationStatusInfo.MaxGroupIdReached, unsavedIndex, unsavedGroup.DisplayName));
            }
            else if (_presentedGroupIds.ContainsKey(unsavedIndex))
            {
                _addressBookController.Results.Add(new SubOperation(SubOperationType.AddGroup,
                    OperationStatusInfo.GroupWithSameIndexAlreadyAdded, unsavedIndex,
                    unsavedGroup.DisplayName));
            }
            else
            {
                unsavedGroup.Id = availableIndexesForGroups[0];
                availableIndexesForGroups.RemoveAt(0);
                _addressBookController.AddGroupRecord(unsavedGroup);
                _presentedGroupIds.Add(unsavedIndex, unsavedGroup.Id);
            }
        }

        _addressBookController.Submit();
    }

    private void SubmitKeys(AddressBookSubmittingData addressBook)
    {
        if (addressBook != null && addressBook.Keys != null)
        {
            var keys = addressBook.Keys;
            _addressBookController.LoadDataViaCallBack(null);
            _addressBookController.LoadOneTouchKeyData();
            if (keys.DeletedItems != null && keys.DeletedItems.Any())
            {
                // Deleted keys whose AddressId equals an id returned by GetItemIds for the
                // submitted contacts or groups are left out of the explicit removal below.
                var contactIds = this.GetItemIds(addressBook.Contacts);
                var groupIds = this.GetItemIds(addressBook.Groups);
                var deletedKeyIndexes = keys.DeletedItems.Where(x => !contactIds.Contains(x.AddressId) && !groupIds.Contains(x.AddressId)).Select(x => x.Id).ToList();
                foreach (var deletedAddressId in deletedKeyIndexes)
                {
                    _addressBookController.RemoveOneTouchKeyRecord(deletedAddressId);
                }

                _addressBookController.Submit();
            }

            // Read once after key deletions and shared by additions and edits; each entry pairs an
            // address index with its OneTouchAddressType.
            var availableAddressIndexes = this.GetAvailableAddressIndexes();
            if (keys.AddedItems != null && keys.AddedItems.Any())
            {
                try
                {
                    this.SubmitAddedKeys(keys.AddedItems, availableAddressIndexes);
                }
                catch (MaxIdReachedException)
                {
                    this.AddSubOperationsResult(keys.AddedItems, OperationStatusInfo.MaxOneTouchKeyIdReached, SubOperationType.AddOneTouchKey);
                }
            }

            if (keys.EditedItems != null && keys.EditedItems.Any())
            {
                foreach (var oneTouchKeyAddress in keys.EditedItems)
                {
                    ConvertIndexesAfterSubmitting(oneTouchKeyAddress, _presentedGroupIds);
                    // A key whose target index and type do not match an existing address is
                    // reported as AddressNotFound and not sent.
                    var isAddressExisting = this.IsAddressExisting(oneTouchKeyAddress, availableAddressIndexes);
                    if (!isAddressExisting)
                    {
                        _addressBookController.Results.Add(new SubOperation(SubOperationType.EditOneTouchKey,
                            OperationStatusInfo.AddressNotFound, oneTouchKeyAddress.Id, oneTouchKeyAddress.DisplayName));
                    }
                    else
                    {
                        _addressBookController.EditOneTouchKeyRecord(oneTouchKeyAddress);
                    }
                }

                _addressBookController.Submit();
            }
        }
    }

    private void SubmitAddedKeys(IEnumerable<OneTouchKeyValue> keyAddresses, List<KeyValuePair<int, OneTouchAddressType>> availableAddressIndexes)
    {
        // Throws MaxIdReachedException when no key number is free. The caller then reports every
        // added key as MaxOneTouchKeyIdReached, although the exception itself carries
        // MaxIdReached.
        var availableIndexes = this.GetAvailableIndexesForOneTouchKeys();
        foreach (var oneTouchKeyAddress in keyAddresses.ToList().Where(x => x.Id >= 0))
        {
            if (availableIndexes.Contains(oneTouchKeyAddress.Id))
            {
                availableIndexes.Remove(oneTouchKeyAddress.Id);
            }

            // AddressId may still be a contact's or group's temporary id; converting it first lets
            // a key point at an address created earlier in this same run.
            ConvertIndexesAfterSubmitting(oneTouchKeyAddress, _presentedGroupIds);
            var isAddressExisting = this.IsAddressExisting(oneTouchKeyAddress, availableAddressIndexes);
            if (!isAddressExisting)
            {
                _addressBookController.Results.Add(new SubOperation(SubOperationType.AddOneTouchKey,
                    OperationStatusInfo.AddressNotFound, oneTouchKeyAddress.Id, oneTouchKeyAddress.DisplayName));
            }
            else
            {
                _addressBookController.AddOneTouchKeyRecord(oneTouchKeyAddress);
            }
        }

        foreach (var unsavedKeyAddress in keyAddresses.ToList().Where(x => x.Id < 0))
        {
            ConvertIndexesAfterSubmitting(unsavedKeyAddress, _presentedGroupIds);
            // Slot exhaustion is checked before the address lookup, so once numbers run out every
            // remaining temporary key is reported as MaxOneTouchKeyIdReached, even one with a
            // missing address.
            if (!availableIndexes.Any())
            {
                _addressBookController.Results.Add(new SubOperation(SubOperationType.AddOneTouchKey,
                    OperationStatusInfo.MaxOneTouchKeyIdReached, unsavedKeyAddress.Id, unsavedKeyAddress.DisplayName));
            }
            else if (!this.IsAddressExisting(unsavedKeyAddress, availableAddressIndexes))
            {
                _addressBookController.Results.Add(new SubOperation(SubOperationType.AddOneTouchKey,
                    OperationStatusInfo.AddressNotFound, unsavedKeyAddress.Id, unsavedKeyAddress.DisplayName));
            }
            else
            {
                // Unlike contacts and groups, a key's temporary id is not recorded in
                // _presentedGroupIds, because nothing refers to keys by id.
                unsavedKeyAddress.Id = availableIndexes[0];
                availableIndexes.RemoveAt(0);
                _addressBookController.AddOneTouchKeyRecord(unsavedKeyAddress);
            }
        }

        _addressBookController.Submit();
    }

    /// <summary>
    /// Rewrites all five per-type member arrays of the group in place, using the same mapping for
    /// each.
    /// </summary>
    private static void ConvertGroupIndexesAfterSubmitting(GroupAddressValue group, IDictionary<int, int> presentedGroupIds)
    {
        ConvertIndexesAfterSubmitting(group.IdMail, presentedGroupIds);
        ConvertIndexesAfterSubmitting(group.IdFAX, presentedGroupIds);
        ConvertIndexesAfterSubmitting(group.IdFTP, presentedGroupIds);
        ConvertIndexesAfterSubmitting(group.IdSMB, presentedGroupIds);
        ConvertIndexesAfterSubmitting(group.IdIFax, presentedGroupIds);
    }

    /// <summary>
    /// Example: IdMail [3, -1] with the map {-1: 7} becomes [3, 7]. A non-negative entry is never
    /// changed.
    /// </summary>
    private static void ConvertIndexesAfterSubmitting(int[] indexes, IDictionary<int, int> presentedGroupIds)
    {
        for (var i = 0; i < indexes.Length; i++)
        {
            var index = indexes[i];
            // A negative entry is a temporary id, mapped in an earlier step. One that is absent,
            // for example when the referenced item was rejected for lack of slots, is left as it
            // is, and the SOAP controller reports the group as failed.
            if (index < 0 && presentedGroupIds.TryGetValue(index, out var id))
            {
                indexes[i] = id;
            }
        }
    }

    /// <summary>
    /// Only AddressId is converted; the key's own Id is handled by the caller.
    /// </summary>
    private static void ConvertIndexesAfterSubmitting(OneTouchKeyValue oneTouchKeyAddress, IDictionary<int, int> presentedGroupIds)
    {
        var index = oneTouchKeyAddress.AddressId;
        // An unmapped temporary id stays, and the key is reported as AddressNotFound.
        if (index < 0 && presentedGroupIds.TryGetValue(index, out var id))
        {
            oneTouchKeyAddress.AddressId = id;
        }
    }

    private List<int> GetAvailableIndexesForAddresses()
    {
        // The list is returned to callers, which remove entries from it as indexes are taken, so
        // they depend on receiving a modifiable list.
        var availableIndexes = _addressBookController.GetUnusedIndexes(true, true);
        if (!availableIndexes.Any())
        {
            throw new MaxIdReachedException("The maximum number of contacts and groups has been reached.",
                OperationStatusInfo.MaxIdReached);
        }

        return availableIndexes;
    }

    private List<int> GetAvailableIndexesForOneTouchKeys()
    {
        var availableIndexes = _addressBookController.GetUnusedNumbersForOneTouchKey();
        if (!availableIndexes.Any())
        {
            // An empty list is turned into an exception so that the caller's catch block can
            // report the whole batch at once.
            throw new MaxIdReachedException("The maximum number of one touch keys has been reached.",
                OperationStatusInfo.MaxIdReached);
        }

        return availableIndexes;
    }

    private bool IsAddressExisting(OneTouchKeyValue keyValue, List<KeyValuePair<int, OneTouchAddressType>> addressIndexes)
    {
        // Both index and type must match. An index present under a different OneTouchAddressType
        // counts as not existing.
        return addressIndexes.Any(x => x.Key == keyValue.AddressId && x.Value == keyValue.AddressType);
    }

    private void AddSubOperationsResult<T>(IEnumerable<T> entities, OperationStatusInfo info, SubOperationType type) where T : IAddressBookItem
    {
        foreach (var entity in entities)
        {
            // SubmittedId is used rather than Id, so each result refers to the id as the item was
            // submitted.
            _addressBookController.Results.Add(new SubOperation(type, info, entity.SubmittedId, entity.DisplayName));
        }
    }
}
