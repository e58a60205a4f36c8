/*
 * Pushes a batch of pending address-book changes through one controller in a fixed order:
 * properties (entries), group deletions, contacts, group records, then one-touch keys. Each
 * section that has deleted, added or edited items first calls LoadIndividualDataViaCallBack, then
 * handles deletions, additions and edits, and calls Submit after each of these steps. New items
 * that carry negative temporary ids are given free slot numbers taken from the controller. The
 * resulting old-to-new ids are stored in two instance maps, and the AssignValidId overloads in
 * later sections use them to rewrite references, so the call order matters. Items that cannot be
 * placed are reported as SubOperation entries in the controller's Results list instead of being
 * added.
 */
using VELRITIX.AccessDevice.AddressBookIndividualController;
using VELRITIX.AccessDevice.AddressBookIndividualController.Exceptions;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Linq;
namespace VELRITIX.Worker.AddressBookIndividual.Helpers
{
    public partial class DataSubmitter
    {
        /// <summary>
        /// Every read and write goes through this controller, and per-item failures are appended to
        /// its Results list.
        /// </summary>
        private IAddressBookIndividualController _controller;
        /// <summary>
        /// Maps the negative temporary IndvID of a newly added entry to the index AddRecord gave
        /// it. Only AddRecord writes to it. The AssignValidId overloads and GetAvailableKeyTargets
        /// read it. It is never cleared, so it lasts across calls on the same instance.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, int> EntryIDMap;
        /// <summary>
        /// Outer key is an entry id. The inner map links a negative temporary item id under that
        /// entry to the slot number it was assigned. For example, contact -3 under entry 5 placed
        /// in slot 2 gives GroupIDMap[5][-3] = 2. AddPersonalRecords and AddGroupRecords fill it.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int>> GroupIDMap;
        /// <summary>
        /// Both maps start empty. They stay empty until AddRecord, AddPersonalRecords or
        /// AddGroupRecords place items with negative ids.
        /// </summary>
        public DataSubmitter(IAddressBookIndividualController controller)
        {
            _controller = controller;
            EntryIDMap = new System.Collections.Generic.Dictionary<int, int>();
            GroupIDMap = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int>>();
        }

        /// <summary>
        /// Runs only the property section and reports progress 40 before it and 80 after it. The
        /// non-negative Id values of the added properties are passed on, and AddRecord removes them
        /// from the list of free indexes that it hands to new entries.
        /// </summary>
        public void SubmitPropertiesData(AddressBookIndividualSubmittingData addressBookIndividual, Action<int> updateOperationProgress)
        {
            updateOperationProgress(40);

            var AddedItems = addressBookIndividual.Properties.AddedItems
                .Where(p => p.Id >= 0)
                .Select(p => p.Id)
                .ToList();
            SubmitProperties(addressBookIndividual.Properties, AddedItems);
            updateOperationProgress(80);
        }

        /// <summary>
        /// Properties go first so EntryIDMap is filled before contacts, groups and keys rewrite
        /// their entry ids. Contacts go before group records so GroupIDMap already holds contact
        /// slot numbers when group member arrays are rewritten. Progress is 40 at the start and 60
        /// after contacts. Progress 80 and the one-touch key section happen only when the
        /// controller reports IsSupportOneTouchKey.
        /// </summary>
        public void SubmitData(AddressBookIndividualSubmittingData addressBookIndividual, Action<int> updateOperationProgress)
        {
            updateOperationProgress(40);

            var AddedItems = addressBookIndividual.Properties.AddedItems
                .Where(p => p.Id >= 0)
                .Select(p => p.Id)
                .ToList();
            SubmitProperties(addressBookIndividual.Properties, AddedItems);

            SubmitIndividualGroups(addressBookIndividual);

            SubmitContacts(addressBookIndividual);
            updateOperationProgress(60);

            SubmitIndividualGroupRecords(addressBookIndividual.Groups);
            if (_controller.IsSupportOneTouchKey)
            {
                updateOperationProgress(80);
                SubmitOneTouchKeys(addressBookIndividual);
            }
        }

        /// <summary>
        /// Nothing happens unless Contacts has at least one deleted, added or edited item. Contacts
        /// is read without a null check, so the method relies on it being set.
        /// </summary>
        private void SubmitContacts(AddressBookIndividualSubmittingData indv)
        {

            if (indv is not null)
            {
                if ((indv.Contacts.DeletedItems is not null && indv.Contacts.DeletedItems.Any()) ||
                    (indv.Contacts.AddedItems is not null && indv.Contacts.AddedItems.Any()) ||
                    (indv.Contacts.EditedItems is not null && indv.Contacts.EditedItems.Any()))
                {
                    _controller.LoadIndividualDataViaCallBack(null, false);
                    if (indv.Contacts.DeletedItems is not null && indv.Contacts.DeletedItems.Any())
                    {
                        // Holds the IndvIDs of deleted properties. A deleted contact whose parsed
                        // IndvID is in this list is not removed individually.
                        var AddedGroupIds = GetAvailablePropertyIndexes(indv.Properties);
                        // int.Parse throws FormatException when a contact's IndvID is not numeric
                        // text.
                        foreach (var deletedContact in indv.Contacts.DeletedItems.ToList().Where(d => !AddedGroupIds.Contains((int.Parse(d.IndvID)))))
                        {
                            _controller.RemoveIndvPersonalRecord(deletedContact);
                        }
                        _controller.Submit();
                    }

                    if (indv.Contacts.AddedItems is not null && indv.Contacts.AddedItems.Any())
                    {
                        // If IndvMaxIdReachedException escapes AddPersonalRecords, each added
                        // contact is reported with ExceedAvailablePersonal, and the Submit at the
                        // end of AddPersonalRecords is not reached.
                        try
                        {
                            AddPersonalRecords(indv.Contacts.AddedItems, indv.Groups.AddedItems);
                        }
                        catch (IndvMaxIdReachedException)
                        {
                            AddResults(indv.Contacts.AddedItems, OperationStatusInfo.ExceedAvailablePersonal, SubOperationType.AddIndvPersonalAddress);
                        }
                    }

                    if (indv.Contacts.EditedItems is not null && indv.Contacts.EditedItems.Any())
                    {
                        // Each edited contact has its temporary entry id replaced from EntryIDMap
                        // before the edit call. All edits share one Submit.
                        foreach (var editedContact in indv.Contacts.EditedItems)
                        {
                            AssignValidId(editedContact, EntryIDMap);
                            _controller.EditIndvPersonalRecord(editedContact);
                        }

                        _controller.Submit();
                    }
                }
            }
        }

        /// <summary>
        /// Takes the per-entry free slot lists from the controller and removes from them the slots
        /// claimed by added groups and by contacts that already have an Id. Contacts with negative
        /// Ids then take the remaining slots in list order. Each placement is recorded in
        /// GroupIDMap.
        /// </summary>
        private void AddPersonalRecords(System.Collections.Generic.IEnumerable<IndvPersonalAddressValue> newItems, System.Collections.Generic.IEnumerable<IndvGroupAddressValue> addedGroups)
        {
            var UnusedGroupIndexes = GetUnusedGroupIndexes();

            // The Id of an added group is removed from its entry's free list, so a new contact
            // cannot take a slot number that a group in the same batch already uses.
            foreach (var addedGroup in addedGroups)
            {
                var indvID = addedGroup.IndvID;
                if (UnusedGroupIndexes.ContainsKey(indvID) && UnusedGroupIndexes[indvID].Contains(addedGroup.Id))
                {
                    UnusedGroupIndexes[indvID].Remove(addedGroup.Id);
                }
            }

            // Contacts with Id >= 0 keep their Id. Their IndvID is rewritten before parsing, so
            // the slot is released under the real entry id and not the temporary one.
            var newRecords = newItems.Where(p => p.Id >= 0).ToList();
            foreach (var newRecord in newRecords)
            {
                AssignValidId(newRecord, EntryIDMap);
                var tempGroupId = int.Parse(newRecord.IndvID);

                if (UnusedGroupIndexes.ContainsKey(tempGroupId) && UnusedGroupIndexes[tempGroupId].Contains(newRecord.Id))
                {
                    UnusedGroupIndexes[tempGroupId].Remove(newRecord.Id);
                }

                _controller.AddIndvPersonalRecord(newRecord);
            }

            // Contacts with negative Ids are handled only after every explicitly numbered contact
            // has claimed its slot.
            var newRecordsWithoutID = newItems.Where(p => p.Id < 0).ToList();
            foreach (var newRecordWithoutID in newRecordsWithoutID)
            {
                AssignValidId(newRecordWithoutID, EntryIDMap);
                var oldId = newRecordWithoutID.Id;
                var groupId = int.Parse(newRecordWithoutID.IndvID);
                // A contact whose entry has no free list, or an empty one, is reported with
                // ExceedAvailablePersonal and skipped.
                if (!UnusedGroupIndexes.ContainsKey(groupId) || !UnusedGroupIndexes[groupId].Any())
                {
                    _controller.Results.Add(new SubOperation(SubOperationType.AddIndvPersonalAddress, OperationStatusInfo.ExceedAvailablePersonal, oldId, newRecordWithoutID.DisplayName));
                    continue;
                }

                // A temporary id that is already mapped for this entry is reported with
                // ExceedMaxNumberPersonal and skipped. This includes a mapping left by an earlier
                // call on this instance. The check also keeps the Dictionary.Add calls below from
                // throwing on a duplicate key.
                if (GroupIDMap.ContainsKey(groupId) && GroupIDMap[groupId].ContainsKey(oldId))
                {
                    _controller.Results.Add(new SubOperation(SubOperationType.AddIndvPersonalAddress, OperationStatusInfo.ExceedMaxNumberPersonal, oldId, newRecordWithoutID.DisplayName));
                    continue;
                }

                // Takes the first free slot in list order. For example, free list [2, 4] for entry
                // 5 and contact -1 give the contact Id 2, leave [4], and record GroupIDMap[5][-1]
                // = 2.
                newRecordWithoutID.Id = UnusedGroupIndexes[groupId][0];
                newRecordWithoutID.IndvID = newRecordWithoutID.IndvID;
                UnusedGroupIndexes[groupId].RemoveAt(0);

                _controller.AddIndvPersonalRecord(newRecordWithoutID);

                if (GroupIDMap.ContainsKey(groupId))
                {
                    GroupIDMap[groupId].Add(oldId, newRecordWithoutID.Id);
                    continue;
                }

                System.Collections.Generic.Dictionary<int, int> idMap = new System.Collections.Generic.Dictionary<int, int>();
                idMap.Add(oldId, newRecordWithoutID.Id);
                GroupIDMap.Add(groupId, idMap);
            }

            // One Submit covers every contact added in this call, including those with explicit
            // Ids.
            _controller.Submit();
        }

        /// <summary>
        /// Deletions remove whole entries by IndvID, additions go through AddRecord, and edits
        /// reduce each user list to selected users. Each of the three steps ends with its own
        /// Submit.
        /// </summary>
        private void SubmitProperties(SubmittingData<IndvAddressValue> pendingProperty, System.Collections.Generic.List<int> ExpandableProperties)
        {
            if (pendingProperty != null)
            {
                if (pendingProperty.DeletedItems != null && pendingProperty.DeletedItems.Any() ||
                    pendingProperty.AddedItems != null && pendingProperty.AddedItems.Any() ||
                    pendingProperty.EditedItems != null && pendingProperty.EditedItems.Any())
                {
                    _controller.LoadIndividualDataViaCallBack(null, false);
                    if (pendingProperty.DeletedItems != null && pendingProperty.DeletedItems.Any())
                    {
                        foreach (var deletedID in pendingProperty.DeletedItems.Select(i => i.IndvID).ToList())
                        {
                            _controller.RemoveIndividualRecord(deletedID);
                        }
                        _controller.Submit();
                    }

                    if (pendingProperty.AddedItems != null && pendingProperty.AddedItems.Any())
                    {
                        try
                        {
                            // GetAvailablePropertyIndexes throws IndvMaxIdReachedException when
                            // the controller returns no unused property indexes. Each added
                            // property is then reported with the status and operation type passed
                            // to AddResults here.
                            AddRecord(pendingProperty.AddedItems, ExpandableProperties);
                        }
                        catch (IndvMaxIdReachedException)
                        {
                            AddResults(pendingProperty.AddedItems, OperationStatusInfo.ExceedAvailablePersonal, SubOperationType.AddIndvPersonalAddress);
                        }
                    }
                    if (pendingProperty.EditedItems != null && pendingProperty.EditedItems.Any())
                    {
                        // Each edited property's user list is replaced by a new list that holds
                        // only its selected users, before EditIndvRecord is called.
                        foreach (IndvAddressValue current in pendingProperty.EditedItems)
                        {
                            current.UserList = GetUserList(current.UserList.Users);
                            _controller.EditIndvRecord(current);
                        }
                        _controller.Submit();
                    }
                }
            }
        }

        /// <summary>
        /// Filters user lists first, then builds the free-index list. GetAvailablePropertyIndexes
        /// throws at this point if no index is free at all. Entries with IndvID &gt;= 0 are added
        /// at their own index. Entries with negative IndvID take free indexes in list order, and
        /// each mapping is stored in EntryIDMap for later sections.
        /// </summary>
        private void AddRecord(System.Collections.Generic.IEnumerable<IndvAddressValue> indv, System.Collections.Generic.List<int> Expandable)
        {
            foreach (IndvAddressValue j in indv)
            {
                j.UserList = GetUserList(j.UserList.Users);
            }

            // Indexes equal to a value in Expandable are removed from the free list, so new
            // entries never receive them.
            System.Collections.Generic.List<int> UnusedIndividualIndexes = GetAvailablePropertyIndexes().Where(p => !Expandable.Contains(p)).ToList();

            foreach (IndvAddressValue i in indv.ToList().Where(p => p.IndvID >= 0))
            {
                // An entry with an explicit index claims it, so a later new entry cannot be given
                // the same index.
                if (UnusedIndividualIndexes.Contains(i.IndvID))
                {
                    UnusedIndividualIndexes.Remove(i.IndvID);
                }

                _controller.AddIndividualRecord(i);
            }
            foreach (IndvAddressValue newEntry in indv.ToList().Where(p => p.IndvID < 0))
            {
                var oldId = newEntry.IndvID;
                // When the free list is already used up, each remaining new entry is reported with
                // ExceedAvailableProperties.
                if (!UnusedIndividualIndexes.Any())
                {
                    _controller.Results.Add(new SubOperation(SubOperationType.AddIndvProperty, OperationStatusInfo.ExceedAvailableProperties, oldId, newEntry.DisplayName));
                    continue;
                }

                // A temporary id already present in EntryIDMap is reported with
                // ExceedDuplicatedProperties. This covers a repeat within the batch or a mapping
                // from an earlier call on this instance.
                if (EntryIDMap.ContainsKey(oldId))
                {
                    _controller.Results.Add(new SubOperation(SubOperationType.AddIndvProperty, OperationStatusInfo.ExceedDuplicatedProperties, oldId, newEntry.DisplayName));
                    continue;
                }


                if (UnusedIndividualIndexes[0] == 0)
                {
                    UnusedIndividualIndexes.RemoveAt(0);

                }

                if (!UnusedIndividualIndexes.Any())
                {
                    _controller.Results.Add(new SubOperation(SubOperationType.AddIndvProperty, OperationStatusInfo.ExceedAvailableProperties, oldId, newEntry.DisplayName));
                    continue;
                }

                // Slot 0 is never handed to a new entry: when the lowest free index is 0 it is
                // dropped before taking the next one. If 0 was the only free index, the item is
                // reported as having no free slot.
                newEntry.IndvID = UnusedIndividualIndexes[0];

                UnusedIndividualIndexes.RemoveAt(0);

                _controller.AddIndividualRecord(newEntry);
                // For example, free list [0, 3, 7] and new entry -2 give the entry index 3, leave
                // [7], and record EntryIDMap[-2] = 3.
                EntryIDMap.Add(oldId, newEntry.IndvID);
            }
            // A single Submit covers every entry added here.
            _controller.Submit();

        }

        /// <summary>
        /// Handles only group deletions. Added and edited groups are handled later by
        /// SubmitIndividualGroupRecords, after contacts have been placed.
        /// </summary>
        private void SubmitIndividualGroups(AddressBookIndividualSubmittingData addressBookIndividual)
        {
            var groupCollect = addressBookIndividual.Groups;
            if (groupCollect != null)
            {
                if (groupCollect.DeletedItems != null && groupCollect.DeletedItems.Any())
                {
                    _controller.LoadIndividualDataViaCallBack(null, false);
                    var AddedGroupIds = GetAvailablePropertyIndexes(addressBookIndividual.Properties);

                    // A group whose IndvID belongs to a property being deleted is not removed
                    // individually.
                    foreach (var deletedGroup in groupCollect.DeletedItems.Where(d => !AddedGroupIds.Contains(d.IndvID)).ToList())
                    {
                        _controller.RemoveIndvGroupRecord(deletedGroup);
                    }
                    _controller.Submit();
                }
            }
        }

        /// <summary>
        /// Deleted groups still trigger the load call, but only additions and edits are applied
        /// here because deletions were done in SubmitIndividualGroups.
        /// </summary>
        private void SubmitIndividualGroupRecords(SubmittingData<IndvGroupAddressValue> indvGroupSubmittingData)
        {
            if (indvGroupSubmittingData != null)
            {
                if ((indvGroupSubmittingData.DeletedItems != null && indvGroupSubmittingData.DeletedItems.Any()) ||
                    (indvGroupSubmittingData.AddedItems != null && indvGroupSubmittingData.AddedItems.Any()) ||
                    (indvGroupSubmittingData.EditedItems != null && indvGroupSubmittingData.EditedItems.Any()))
                {
                    _controller.LoadIndividualDataViaCallBack(null, false);

                    if (indvGroupSubmittingData.AddedItems is not null && indvGroupSubmittingData.AddedItems.Any())
                    {
                        try
                        {
                            // On IndvMaxIdReachedException, each added group is reported with
                            // ExceedAvailableGroups.
                            AddGroupRecords(indvGroupSubmittingData.AddedItems);
                        }
                        catch (IndvMaxIdReachedException)
                        {
                            AddResults(indvGroupSubmittingData.AddedItems, OperationStatusInfo.ExceedAvailableGroups, SubOperationType.AddIndvGroup);
                        }
                    }

                    if (indvGroupSubmittingData.EditedItems is not null &&
                        indvGroupSubmittingData.EditedItems.Any())
                    {
                        foreach (var editedGroup in indvGroupSubmittingData.EditedItems)
                        {
                            // The order matters. The Dictionary<int,int> overload rewrites the
                            // group's IndvID first, and the nested-map overload then looks up
                            // member ids under that rewritten entry id.
                            AssignValidId(editedGroup, EntryIDMap);
                            AssignValidId(editedGroup, GroupIDMap);

                            _controller.EditIndvGroupRecord(editedGroup);
                        }

                        _controller.Submit();
                    }
                }
            }
        }

        /// <summary>
        /// Follows the same scheme as AddPersonalRecords, but with an int IndvID and a fresh
        /// free-slot list from the controller. Before each group's slot is handled, its IndvID is
        /// resolved through EntryIDMap and its member arrays through GroupIDMap.
        /// </summary>
        private void AddGroupRecords(System.Collections.Generic.IEnumerable<IndvGroupAddressValue> groups)
        {
            System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> UnusedGroupIndexes = GetUnusedGroupIndexes();
            foreach (var newRecord in groups.ToList().Where(p => p.Id >= 0))
            {
                AssignValidId(newRecord, EntryIDMap);
                AssignValidId(newRecord, GroupIDMap);

                // The entry id is read after rewriting, so explicit slots are released under the
                // real entry.
                var tempGroupId = newRecord.IndvID;

                if (UnusedGroupIndexes.ContainsKey(tempGroupId) && UnusedGroupIndexes[tempGroupId].Contains(newRecord.Id))
                {
                    UnusedGroupIndexes[tempGroupId].Remove(newRecord.Id);
                }
                _controller.AddIndvGroupRecord(newRecord);
            }

            var newRecordsWithoutID = groups.ToList().Where(p => p.Id < 0);
            foreach (var newRecordWithoutID in newRecordsWithoutID)
            {
                AssignValidId(newRecordWithoutID, EntryIDMap);
                AssignValidId(newRecordWithoutID, GroupIDMap);

                var oldId = newRecordWithoutID.Id;
                var groupId = newRecordWithoutID.IndvID;
                // No free slot for the group's entry: the group is reported with
                // ExceedAvailableGroups and skipped.
                if (!UnusedGroupIndexes.ContainsKey(groupId) || !UnusedGroupIndexes[groupId].Any())
                {
                    _controller.Results.Add(new SubOperation(SubOperationType.AddIndvGroup, OperationStatusInfo.ExceedAvailableGroups, oldId, newRecordWithoutID.DisplayName));
                    continue;
                }

                // A temporary id already mapped under this entry is reported with
                // ExceedDuplicatedGroups. This check also keeps the map insertions below safe from
                // duplicate keys.
                if (GroupIDMap.ContainsKey(groupId) && GroupIDMap[groupId].ContainsKey(oldId))
                {
                    _controller.Results.Add(new SubOperation(SubOperationType.AddIndvGroup, OperationStatusInfo.ExceedDuplicatedGroups, oldId, newRecordWithoutID.DisplayName));
                    continue;
                }

                // For example, free list [6, 9] for entry 1 and group -4 give the group Id 6 and
                // record GroupIDMap[1][-4] = 6.
                newRecordWithoutID.Id = UnusedGroupIndexes[groupId][0];
                UnusedGroupIndexes[groupId].RemoveAt(0);

                _controller.AddIndvGroupRecord(newRecordWithoutID);

                if (GroupIDMap.ContainsKey(groupId))
                {
                    GroupIDMap[groupId].Add(oldId, newRecordWithoutID.Id);
                    continue;
                }

                System.Collections.Generic.Dictionary<int, int> idMap = new System.Collections.Generic.Dictionary<int, int>();
                idMap.Add(oldId, newRecordWithoutID.Id);
                GroupIDMap.Add(groupId, idMap);
            }

            _controller.Submit();
        }

        /// <summary>
        /// This section passes true to LoadIndividualDataViaCallBack, unlike the others. Deletions
        /// come first. Key targets are then computed once and checked for both additions and edits.
        /// </summary>
        private void SubmitOneTouchKeys(AddressBookIndividualSubmittingData addressBookIndividual)
        {
            if (addressBookIndividual != null && addressBookIndividual.Keys != null)
            {
                if (addressBookIndividual.Keys.DeletedItems != null && addressBookIndividual.Keys.DeletedItems.Any() ||
                    addressBookIndividual.Keys.AddedItems != null && addressBookIndividual.Keys.AddedItems.Any() ||
                    addressBookIndividual.Keys.EditedItems != null && addressBookIndividual.Keys.EditedItems.Any())
                {
                    var key = addressBookIndividual.Keys;
                    _controller.LoadIndividualDataViaCallBack(null, true);
                    if (key.DeletedItems != null && key.DeletedItems.Any())
                    {
                        var UnusePropertyIndexes = GetAvailablePropertyIndexes(addressBookIndividual.Properties);
                        var availableGroupIndexes = GetAvailableGroupIndexes(addressBookIndividual.Contacts);
                        var availableOneTouchGroupIndexes = GetAvailableGroupIndexes(addressBookIndividual.Groups);

                        // A deleted key is not removed individually when its AddressId is in
                        // either list built from Contacts or Groups, or when its IndvID belongs to
                        // a deleted property.
                        foreach (var deletedKey in key.DeletedItems.ToList().Where(p => !availableGroupIndexes.Contains(p.AddressId) && !availableOneTouchGroupIndexes.Contains(p.AddressId) && !UnusePropertyIndexes.Contains(p.IndvID)))
                        {
                            _controller.RemoveIndvOneTouchKeyRecord(deletedKey);
                        }

                        _controller.Submit();
                    }

                    // Built after deletions are submitted and after earlier sections have filled
                    // EntryIDMap, so new entries resolve to their real ids.
                    var availableKeyTargets = GetAvailableKeyTargets(addressBookIndividual);
                    if (key.AddedItems != null && key.AddedItems.Any())
                    {
                        try
                        {
                            AddOneTouchKeys(key.AddedItems, availableKeyTargets);
                        }
                        catch (IndvMaxIdReachedException)
                        {
                            AddResults(key.AddedItems, OperationStatusInfo.ExceedAvailableKeys, SubOperationType.AddIndvOneTouchKey);
                        }
                    }

                    if (key.EditedItems != null && key.EditedItems.Any())
                    {
                        foreach (IndvOneTouchKeyValue editedItem in key.EditedItems)
                        {
                            AssignValidId(editedItem, EntryIDMap);
                            AssignValidId(editedItem, GroupIDMap);
                            // IndvID and AddressId are rewritten before this check, so it compares
                            // real ids. An edit whose entry, address and address type do not match
                            // a target is reported and skipped.
                            if (!KeyTargetExists(editedItem, availableKeyTargets))
                            {
                                _controller.Results.Add(new SubOperation(SubOperationType.EditIndvOneTouchKey, OperationStatusInfo.AddressTooLongOrIllegalCharacterUsed, editedItem.Id, editedItem.DisplayName));
                                continue;
                            }
                            _controller.EditIndvOneTouchKeyRecord(editedItem);
                        }
                        _controller.Submit();
                    }
                }
            }
        }

        /// <summary>
        /// Keys with Id &gt;= 0 keep their number and release it from the free list. Keys with
        /// negative Id take the first free number for their entry. Every key must match an
        /// available target. Unlike contacts and groups, key placements are not recorded in any
        /// map.
        /// </summary>
        private void AddOneTouchKeys(System.Collections.Generic.IEnumerable<IndvOneTouchKeyValue> keys, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<(int IndvId, int AddressId), OneTouchAddressType>> availableKeyTargets)
        {
            System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> UnusedNumbers = GetUnusedNumbersForOneTouchKey();

            foreach (var newRecord in keys.ToList().Where(p => p.Id >= 0))
            {
                AssignValidId(newRecord, EntryIDMap);
                AssignValidId(newRecord, GroupIDMap);

                var tempGroupId = newRecord.IndvID;
                // The number is released even when the key then fails the target check, so new
                // keys still cannot take it.
                if (UnusedNumbers.ContainsKey(tempGroupId) && UnusedNumbers[tempGroupId].Contains(newRecord.Id))
                {
                    UnusedNumbers[tempGroupId].Remove(newRecord.Id);
                }

                if (!KeyTargetExists(newRecord, availableKeyTargets))
                {
                    _controller.Results.Add(new SubOperation(SubOperationType.AddIndvOneTouchKey, OperationStatusInfo.AddressTooLongOrIllegalCharacterUsed, newRecord.Id, newRecord.DisplayName));
                }
                else
                {
                    _controller.AddIndvOneTouchKeyRecord(newRecord);
                }
            }

            var newRecordsWithoutID = keys.Where(p => p.Id < 0).ToList();
            foreach (var newRecordWithoutID in newRecordsWithoutID)
            {
                AssignValidId(newRecordWithoutID, EntryIDMap);
                AssignValidId(newRecordWithoutID, GroupIDMap);

                var groupId = newRecordWithoutID.IndvID;
                // A new key whose entry has no free numbers is reported with ExceedAvailableKeys,
                // using its temporary Id.
                if (!UnusedNumbers.ContainsKey(groupId) || !UnusedNumbers[groupId].Any())
                {
                    _controller.Results.Add(new SubOperation(SubOperationType.AddIndvOneTouchKey, OperationStatusInfo.ExceedAvailableKeys, newRecordWithoutID.Id, newRecordWithoutID.DisplayName));
                    continue;
                }

                // The target check comes before RemoveAt, so a rejected key does not use up a free
                // number.
                if (!KeyTargetExists(newRecordWithoutID, availableKeyTargets))
                {
                    _controller.Results.Add(new SubOperation(SubOperationType.AddIndvOneTouchKey, OperationStatusInfo.AddressTooLongOrIllegalCharacterUsed, newRecordWithoutID.Id, newRecordWithoutID.DisplayName));
                    continue;
                }

                newRecordWithoutID.Id = UnusedNumbers[groupId][0];

                UnusedNumbers[groupId].RemoveAt(0);
                _controller.AddIndvOneTouchKeyRecord(newRecordWithoutID);
            }

            // One Submit covers all keys added in this call.
            _controller.Submit();
        }

        /// <summary>
        /// Returns the IndvID of each property in DeletedItems. It returns an empty list when the
        /// data or its DeletedItems is null. Callers use it to skip children of entries that are
        /// being deleted.
        /// </summary>
        private System.Collections.Generic.List<int> GetAvailablePropertyIndexes(SubmittingData<IndvAddressValue> indv)
        {
            if (indv == null || indv.DeletedItems == null)
            {
                return new System.Collections.Generic.List<int>();
            }

            return indv.DeletedItems.Select(p => p.IndvID).ToList();
        }
        /// <summary>
        /// Uses the nested map for the group's current IndvID and rewrites negative member ids in
        /// all five address-kind arrays in place. Nothing changes when that entry has no mappings.
        /// </summary>
        private void AssignValidId(IndvGroupAddressValue group, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int>> EntryIDMap)
        {
            var indvId = group.IndvID;
            var validGroupIds = new System.Collections.Generic.Dictionary<int, int>();

            if (EntryIDMap.ContainsKey(indvId))
            {
                validGroupIds = EntryIDMap[indvId];

                AssignValidId(group.IdMail, validGroupIds);
                AssignValidId(group.IdFAX, validGroupIds);
                AssignValidId(group.IdFTP, validGroupIds);
                AssignValidId(group.IdSMB, validGroupIds);
                AssignValidId(group.IdIFax, validGroupIds);
            }
        }

        /// <summary>
        /// Only negative ids are looked up. For example, [-1, 4] with map {-1: 2} becomes [2, 4].
        /// </summary>
        private void AssignValidId(int[] groupMembers, System.Collections.Generic.Dictionary<int, int> validGroupIds)
        {
            for (var i = 0; i < groupMembers.Length; i++)
            {
                var tempGroupMember = groupMembers[i];
                if (tempGroupMember < 0 && validGroupIds.TryGetValue(tempGroupMember, out var validId))
                {
                    // A negative member id missing from the map is left as it is.
                    groupMembers[i] = validId;
                }
            }
        }

        /// <summary>
        /// Rewrites a negative AddressId through the map for the key's IndvID. For example, IndvID
        /// 5, AddressId -3 and GroupIDMap[5][-3] = 2 give AddressId 2.
        /// </summary>
        private void AssignValidId(IndvOneTouchKeyValue key, System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, int>> EntryIDMap)
        {
            var keyId = key.AddressId;

            if (keyId < 0)
            {
                if (EntryIDMap.ContainsKey(key.IndvID) && EntryIDMap[key.IndvID].ContainsKey(keyId))
                {
                    key.AddressId = EntryIDMap[key.IndvID][keyId];
                }
            }
        }

        /// <summary>
        /// IndvID is stored as text here. int.Parse throws FormatException on non-numeric text. The
        /// mapped id is written back with ToString.
        /// </summary>
        private void AssignValidId(IndvPersonalAddressValue member, System.Collections.Generic.Dictionary<int, int> EntryIDMap)
        {
            var indvId = int.Parse(member.IndvID);
            if (indvId < 0)
            {
                if (EntryIDMap.ContainsKey(indvId))
                {
                    member.IndvID = EntryIDMap[indvId].ToString();
                }
            }
        }

        /// <summary>
        /// Only negative entry ids that are present in the map are replaced. Other ids stay as they
        /// are.
        /// </summary>
        private void AssignValidId(IndvGroupAddressValue groupInfo, System.Collections.Generic.Dictionary<int, int> GroupIDMap)
        {
            var groupId = groupInfo.IndvID;
            if (groupId < 0)
            {
                if (GroupIDMap.ContainsKey(groupId))
                {
                    groupInfo.IndvID = GroupIDMap[groupId];
                }
            }
        }


        /// <summary>
        /// Same rule for a key's entry id: a negative IndvID found in the map is replaced, and all
        /// others are left unchanged.
        /// </summary>
        private void AssignValidId(IndvOneTouchKeyValue oneTouchKey, System.Collections.Generic.Dictionary<int, int> GroupIDMap)
        {
            var groupId = oneTouchKey.IndvID;
            if (groupId < 0)
            {
                if (GroupIDMap.ContainsKey(groupId))
                {
                    oneTouchKey.IndvID = GroupIDMap[groupId];
                }
            }
        }

        /// <summary>
        /// Throws IndvMaxIdReachedException with ExceedAvailableProperties when the controller
        /// returns no free property index. The callers' catch blocks turn this into per-item
        /// results.
        /// </summary>
        private System.Collections.Generic.List<int> GetAvailablePropertyIndexes()
        {
            var availableIndexes = _controller.GetUnusedPropertyIndexes(true);

            if (!availableIndexes.Any())
            {
                var msg = "The maximum number of properties has been reached.";
                var operationResult = OperationStatusInfo.ExceedAvailableProperties;
                throw new IndvMaxIdReachedException(msg, operationResult);
            }

            return availableIndexes;
        }

        /// <summary>
        /// Returns free slot numbers keyed by entry id. Callers remove numbers from these lists as
        /// they assign them.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> GetUnusedGroupIndexes()
        {
            var AvailableGroupIndexes = _controller.GetUnusedContactGroupIndexes(true);

            return AvailableGroupIndexes;
        }


        /// <summary>
        /// Free one-touch key numbers keyed by entry id. AddOneTouchKeys removes numbers from these
        /// lists as it uses them.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.List<int>> GetUnusedNumbersForOneTouchKey()
        {
            return _controller.GetUnusedNumbersForOneTouchKey();
        }

        /// <summary>
        /// Collects the entry ids of added and edited keys, distinct within each list and with
        /// negative ids resolved through EntryIDMap. It then reads those entries' contacts and
        /// groups from the controller. An id that appears in both lists is read twice, which
        /// repeats its targets. KeyTargetExists needs only one match, so the repeats change no
        /// result.
        /// </summary>
        public System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<(int IndvId, int AddressId), OneTouchAddressType>> GetAvailableKeyTargets(AddressBookIndividualSubmittingData addressBookIndividual)
        {
            System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<(int IndvId, int AddressId), OneTouchAddressType>> keyTargets = new();
            System.Collections.Generic.List<int> entryIds = new System.Collections.Generic.List<int>();

            if (addressBookIndividual.Keys.AddedItems is not null)
            {
                foreach (var indvId in addressBookIndividual.Keys.AddedItems.DistinctBy(k => k.IndvID).ToList())
                {
                    var tempIndvId = indvId.IndvID;

                    if (tempIndvId < 0 && EntryIDMap.ContainsKey(tempIndvId))
                    {
                        tempIndvId = EntryIDMap[tempIndvId];
                    }

                    entryIds.Add(tempIndvId);
                }
            }

            if (addressBookIndividual.Keys.EditedItems is not null)
            {
                foreach (var indvId in addressBookIndividual.Keys.EditedItems.DistinctBy(k => k.IndvID).ToList())
                {
                    var tempIndvId = indvId.IndvID;

                    if (tempIndvId < 0 && EntryIDMap.ContainsKey(tempIndvId))
                    {
                        tempIndvId = EntryIDMap[tempIndvId];
                    }

                    entryIds.Add(tempIndvId);
                }
            }

            System.Collections.Generic.List<IndvPersonalAddressValue> personalAddresses = GetPersonalAddresses(entryIds);
            System.Collections.Generic.List<IndvGroupAddressValue> groupAddresses = GetGroupAddresses(entryIds);
            if (personalAddresses != null && personalAddresses.Count > 0)
            {
                foreach (IndvPersonalAddressValue personalAddress in personalAddresses)
                {
                    // Each non-blank channel of a contact adds one target. For example, a contact
                    // with a mail address and a fax number under entry 5, Id 3, gives (5,3)
                    // MailAddress and (5,3) FaxAddress.
                    var indvId = int.Parse(personalAddress.IndvID);
                    if (!string.IsNullOrWhiteSpace(personalAddress.MailAddress))
                    {
                        keyTargets.Add(new System.Collections.Generic.KeyValuePair<(int, int), OneTouchAddressType>((indvId, personalAddress.Id), OneTouchAddressType.MailAddress));
                    }
                    if (!string.IsNullOrWhiteSpace(personalAddress.SmbHostName))
                    {
                        keyTargets.Add(new System.Collections.Generic.KeyValuePair<(int, int), OneTouchAddressType>((indvId, personalAddress.Id), OneTouchAddressType.SmbAddress));
                    }
                    if (!string.IsNullOrWhiteSpace(personalAddress.FtpHostName))
                    {
                        keyTargets.Add(new System.Collections.Generic.KeyValuePair<(int, int), OneTouchAddressType>((indvId, personalAddress.Id), OneTouchAddressType.FtpAddress));
                    }
                    if (!string.IsNullOrWhiteSpace(personalAddress.FaxNumber))
                    {
                        keyTargets.Add(new System.Collections.Generic.KeyValuePair<(int, int), OneTouchAddressType>((indvId, personalAddress.Id), OneTouchAddressType.FaxAddress));
                    }
                    if (!string.IsNullOrWhiteSpace(personalAddress.InetFAXAddr))
                    {
                        keyTargets.Add(new System.Collections.Generic.KeyValuePair<(int, int), OneTouchAddressType>((indvId, personalAddress.Id), OneTouchAddressType.IFaxAddress));
                    }
                }
            }
            if (groupAddresses != null && groupAddresses.Count > 0)
            {
                foreach (IndvGroupAddressValue groupAddress in groupAddresses)
                {
                    // Each group gives exactly one target, of type GroupAddress.
                    keyTargets.Add(new System.Collections.Generic.KeyValuePair<(int, int), OneTouchAddressType>((groupAddress.IndvID, groupAddress.Id), OneTouchAddressType.GroupAddress));
                }
            }

            return keyTargets;
        }

        /// <summary>
        /// Matches only when the entry id, the address id and the address type all agree.
        /// </summary>
        private bool KeyTargetExists(IndvOneTouchKeyValue key, System.Collections.Generic.List<System.Collections.Generic.KeyValuePair<(int IndvId, int AddressId), OneTouchAddressType>> availableKeyTargets)
        {
            return availableKeyTargets.Any(d => d.Key.IndvId == key.IndvID && d.Key.AddressId == key.AddressId && d.Value == key.AddressType);
        }

        /// <summary>
        /// Reports every item with its SubmittedId and DisplayName under one status. This is used
        /// when a whole batch of additions failed.
        /// </summary>
        private void AddResults<A>(System.Collections.Generic.IEnumerable<A> existingItems, OperationStatusInfo operationStatusInfo, SubOperationType subOperationType)
            where A : IAddressBookIndividualItem
        {
            foreach (var item in existingItems)
            {
                _controller.Results.Add(new SubOperation(subOperationType, operationStatusInfo, item.SubmittedId, item.DisplayName));
            }
        }

        /// <summary>
        /// Returns a new list holding only users with IsUserSelected true. Null or empty input
        /// gives an empty list. Except also drops repeated users under UsersValue's equality.
        /// </summary>
        private UsersListValue GetUserList(System.Collections.Generic.List<UsersValue> users)
        {
            var userList = new UsersListValue();
            if (users != null && users.Any())
            {
                var deletedItems = new System.Collections.Generic.List<UsersValue>();
                foreach (var item in users)
                {
                    if (item.IsUserSelected == false)
                    {
                        deletedItems.Add(item);
                    }
                }

                users = users.Except(deletedItems).ToList();
                foreach (var item in users)
                {
                    userList.AddUser(item);
                }
                return userList;
            }

            return userList;
        }

        /// <summary>
        /// Reads each entry's contacts by position, from 0 to the count minus one. Only non-null
        /// records with Id greater than 0 are kept.
        /// </summary>
        private System.Collections.Generic.List<IndvPersonalAddressValue> GetPersonalAddresses(System.Collections.Generic.List<int> indvIds)
        {
            System.Collections.Generic.List<IndvPersonalAddressValue> addresses = new System.Collections.Generic.List<IndvPersonalAddressValue>();
            foreach (var indvId in indvIds)
            {
                var numberOfAddresses = _controller.GetIndvPersonalRecordsCountbyID(indvId);

                if (numberOfAddresses > 0)
                {
                    for (int i = 0; i < numberOfAddresses; i++)
                    {
                        IndvPersonalAddressValue addressValue = new IndvPersonalAddressValue();
                        addressValue = _controller.GetIndvPersonalRecord(i, indvId);
                        if (addressValue is not null && addressValue.Id > 0)
                        {
                            addresses.Add(addressValue);
                        }
                    }
                }
            }

            return addresses;
        }

        /// <summary>
        /// Same positional read for group records. Only non-null groups with Id greater than 0 are
        /// returned.
        /// </summary>
        private System.Collections.Generic.List<IndvGroupAddressValue> GetGroupAddresses(System.Collections.Generic.List<int> indvIds)
        {
            System.Collections.Generic.List<IndvGroupAddressValue> addresses = new System.Collections.Generic.List<IndvGroupAddressValue>();
            foreach (var indvId in indvIds)
            {
                var numberOfAddresses = _controller.GetIndvGroupRecordsCountbyID(indvId);

                if (numberOfAddresses > 0)
                {
                    for (int i = 0; i < numberOfAddresses; i++)
                    {
                        IndvGroupAddressValue address = new IndvGroupAddressValue();
                        address = _controller.GetIndvGroupRecord(i, indvId);
                        if (address is not null && address.Id > 0)
                        {
                            addresses.Add(address);
                        }
                    }
                }
            }

            return addresses;
        }
    }
}
