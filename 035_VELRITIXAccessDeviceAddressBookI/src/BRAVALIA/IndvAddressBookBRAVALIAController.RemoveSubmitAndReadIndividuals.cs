/*
 * Tracks a per-user address book on a device. It counts and reads records from device data held in
 * memory, queues removals in per-user caches, and sends all queued changes to the device in
 * Submit. Device-wide entry numbers are split into a common block followed by one fixed-size block
 * per user, and ConvertID and ConvertIDToLocal translate between device numbers and per-user local
 * numbers. ReadAllIndividualRecordsFromDevice pages through a SOAP enumeration and fills
 * addressBookResult, which GetIndvMainRecord and GetIndividualAddressEntryFromLocal then search.
 * cancelRequested is shared state: CancelSubmit sets it, the read loop checks it, and Submit
 * clears it before running its stages in a fixed order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
using VELRITIX.AccessDevice.DeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;
using ONE_TOUCH_KEY_ENTRY = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.ONE_TOUCH_KEY_ENTRY;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA
{
    public partial class IndvAddressBookBRAVALIAController : IAddressBookIndividualController
    {
        public int GetIndvPersonalRecordsCount()
        {
            // The total is the device entries plus the queued additions minus the queued removals
            // summed over every user's list. For example, 50 device entries, 3 queued additions
            // and removal lists of 2 and 1 give 50 + 3 - 3 = 50.
            int count = this.allIndividualDetailsDest.Count + this.cacheAddPersonals.Count - this.cacheRemovePersonals.Sum(kv => kv.Value.Count);

            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetPersonalRecordsCount(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetPersonalRecordsCount(): contacts.Length = {0}, cacheAddPersons.Count = {1}, cacheRemovePersons.Count = {2}, GetPersonalRecordsCount() = {3}", this.allIndividualDetailsDest.Count, this.cacheAddPersonals.Count, this.cacheRemoveRecords.Count, count);

            return count;
        }

        public int GetIndvPersonalRecordsCountbyID(int indvID)
        {
            int countTemp = 0;
            // A user with no key in allIndividualData starts from zero device entries. Queued
            // additions are matched on the string form of the ID, and queued removals come from
            // that user's list only. For example, 10 device entries, 2 queued additions and 1
            // queued removal give 11.
            if (allIndividualData.ContainsKey(indvID))
            {
                countTemp = allIndividualData[indvID].Length;
            }
            // Only this user's device entries, queued additions and queued removals are counted.
            int count = countTemp + this.cacheAddPersonals.Count(p => p.IndvID == indvID.ToString()) - (this.cacheRemovePersonals.ContainsKey(indvID) ? this.cacheRemovePersonals[indvID].Count : 0);

            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetPersonalRecordsCountbyID(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetPersonalRecordsCount(): contacts.Length = {0}, cacheAddPersons.Count = {1}, cacheRemovePersons.Count = {2}, GetPersonalRecordsCount() = {3}", countTemp, this.cacheAddPersonals.Count, this.cacheRemoveRecords.Count, count);

            return count;
        }

        public IndvPersonalAddressValue GetPersonalTOCRecord(int index)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetPersonalTOCRecord(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetPersonalTOCRecord(): index = {0}", index);

            try
            {
                // The index is 1-based, so index 1 reads element 0. An index out of range throws,
                // and the exception is passed through ConvertException.
                var indvTOCrecord = this.allIndividualDetailsDest[index - 1];
                return GetPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(indvTOCrecord, true);
            }
            catch (Exception ex)
            {
                Logger.LogError("IndvAddressBookBRAVALIAController.GetPersonalTOCRecord(): Exception caught:", ex);
                throw this.ConvertException(ex);
            }
        }

        public IndvPersonalAddressValue GetIndvPersonalTOCRecord(int index, int indvID)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvPersonalTOCRecord(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvPersonalTOCRecord(): index = {0}", index);

            try
            {
                // A missing indvID key or an index out of range both throw inside the try, so
                // callers only see the converted exception. Index 1 is the user's first entry.
                var indvTOCrecord = this.allIndividualData[indvID][index - 1];
                return GetIndvPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(indvTOCrecord, true, indvID);
            }
            catch (Exception ex)
            {
                Logger.LogError("IndvAddressBookBRAVALIAController.GetIndvPersonalTOCRecord(): Exception caught:", ex);
                throw this.ConvertException(ex);
            }
        }

        public IndvGroupAddressValue GetIndvGroupTOCRecord(int index, int indvID)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvGroupTOCRecord(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvGroupTOCRecord(): index = {0}", index);

            try
            {
                // This uses the same 1-based indexing as the personal lookup, but reads the group
                // data kept for the user.
                var indvTOCrecord = this.allGroupData[indvID][index - 1];
                return GetIndvGroupAddressValueByGROUP_ADDRESS_ENTRY(indvTOCrecord, true, indvID);
            }
            catch (Exception ex)
            {
                Logger.LogError("IndvAddressBookBRAVALIAController.GetIndvGroupTOCRecord(): Exception caught:", ex);
                throw this.ConvertException(ex);
            }
        }

        public bool IsFaxSupported()
        {
            return isFaxSupported;
        }

        public bool IsSmimeCertificateSupported()
        {
            // The device is queried only when the model allows S/MIME certificates. If the device
            // does not answer "On", the field keeps its current value, and this method never sets
            // it back to false.
            if (kmAddressBookMod.PersonalModel.SmimeCertificate == 1)
            {
                try
                {
                    // A failure to reach the device or read the property is logged and swallowed,
                    // so the method still returns the stored flag.
                    var deviceController = (IDeviceController)DeviceController.DeviceController.GetController(basedModelName, adaptorParams);
                    RequestResult requestResult = (RequestResult)deviceController.GetProperty((int)DeviceController.DeviceController.RequestKey.KMWS_S_MIME);
                    if (requestResult != null && !requestResult.isError() && requestResult.StringValue != null && requestResult.StringValue.Equals("On"))
                    {
                        isSmimeCertificateSupported = true;
                    }
                }
                catch (Exception ex)
                {
                    Logger.LogError("IndvAddressBookBRAVALIAController.IsSupportSmimeCertificate(): Cannot check KMWS_S_MIME. Exception caught:", ex);
                }
            }
            return isSmimeCertificateSupported;
        }

        public bool IsFaxInstalled()
        {
            return isFaxInstalled;
        }

        public bool IsIFaxSupported()
        {
            return isIFaxSupported;
        }

        public bool IsKeisyouSupported()
        {
            return isKeisyouSupported;
        }

        /// <returns><see cref="System.Boolean"/>: Is fax encription setting visible?</returns>
        public bool IsFaxEncriptionVisible()
        {
            return isFaxEncriptionVisible;
        }

        public void LockSecurity()
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.LockSecurity(): Started");

            // Locking only logs out of the device session.
            this.Logout();
        }

        public void RemoveIndividualRecord(int id)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.RemoveIndividualRecord(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.RemoveIndividualRecord(): id = {0}", id);

            // The lock keeps concurrent removal requests from changing the queue at the same time.
            // The ID is only queued here, and the device is changed later by Submit.
            lock (this.cacheRemoveIndvEntries)
            {
                this.cacheRemoveIndvEntries.Add(id);
            }

            Logger.LogDebug("IndvAddressBookBRAVALIAController.RemoveIndividualRecord(): Finished");
        }

        public void RemoveIndvPersonalRecord(IndvPersonalAddressValue contact)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.RemoveIndvPersonalRecord(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.RemoveIndvPersonalRecord(): id = {0}", contact.Id);

            lock (this.cacheRemovePersonals)
            {
                // A non-numeric or null IndvID makes Int32.Parse throw before anything is queued.
                // The lock is still released because the parse runs inside a lock statement.
                int indvID = Int32.Parse(contact.IndvID);
                // The first removal for a user creates that user's list, and later removals append
                // to it. Both branches end with the contact in the list, so
                // GetIndvPersonalRecordsCountbyID sees it.
                if (!cacheRemovePersonals.ContainsKey(indvID))
                {
                    cacheRemovePersonals.Add(indvID, new List<IndvPersonalAddressValue>());
                    cacheRemovePersonals[indvID].Add(contact);
                }
                else
                {
                    cacheRemovePersonals[indvID].Add(contact);
                }

            }

            Logger.LogDebug("IndvAddressBookBRAVALIAController.RemoveIndvPersonalRecord(): Finished");
        }

        public void RemoveIndvGroupRecord(IndvGroupAddressValue group)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.RemoveIndvGroupRecord(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.RemoveIndvGroupRecord(): id = {0}", group.Id);

            lock (this.cacheGroupEntries)
            {
                // Groups are queued under their numeric IndvID in cacheGroupEntries. The list is
                // created on first use, the same way as for personal removals.
                int indvID = group.IndvID;
                if (!cacheGroupEntries.ContainsKey(indvID))
                {
                    cacheGroupEntries.Add(indvID, new List<IndvGroupAddressValue>());
                    cacheGroupEntries[indvID].Add(group);
                }
                else
                {
                    cacheGroupEntries[indvID].Add(group);
                }
            }

            Logger.LogDebug("IndvAddressBookBRAVALIAController.RemoveIndvGroupRecord(): Finished");
        }

        public void UnlockSecurity()
        {
            // Unlocking does nothing besides logging.
            Logger.LogDebug("IndvAddressBookBRAVALIAController.UnlockSecurity(): Started");
        }

        /// <returns><see cref="IEnumerable{T}"/>(<see cref="System.Int32"/>): Indexes of encryption keys to choose from.</returns>
        public List<int> GetAvailableEncryptionKeys()
        {
            // The field itself is returned, so a caller that changes the list also changes the
            // controller's list.
            return this.faxOptionlistAvailableInList;
        }

        public void Submit()
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.Submit(): Started");

            // A cancel requested before Submit starts is cleared here, so only a cancel made
            // during this Submit takes effect.
            this.cancelRequested = false;
            this.freeUserNumbers = this.GetUnusedPropertyIndexes(true);
            this.freeUserNumberIndex = 0;
            // Free local numbers are computed once, from the data as it was read and before any
            // stage runs. Removals queued for this Submit run after the additions, so the numbers
            // they release are not offered to those additions. Both cursors restart at zero.
            this.freeLocalNumbers = this.GetUnusedContactGroupIndexes(true);
            this.freeLocalNumberIndex = 0;

            // The stages run in order: additions, then edits, then removals, each for users,
            // personal entries and groups, and finally one-touch keys.
            this.SubmitCacheAddIndv();
            this.SubmitCacheAddIndvPersons();
            this.SubmitCacheAddIndvGroups();

            this.SubmitCacheEditIndv();
            this.SubmitCacheEditIndvPersons();
            this.SubmitCacheEditIndvGroups();

            this.SubmitCacheRemoveIndv();
            this.SubmitCacheRemoveIndvPersons();
            this.SubmitCacheRemoveIndvGroups();

            this.SubmitOneTouchKeys();

            Logger.LogDebug("IndvAddressBookBRAVALIAController.Submit(): Finished");
        }

        public void CancelSubmit()
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.CancelSubmit(): Started");

            // Setting this flag ends the read loop in ReadAllIndividualRecordsFromDevice at its
            // next check.
            this.cancelRequested = true;
        }

        public Dictionary<int, List<int>> GetUnusedContactGroupIndexes(bool toAdd)
        {
            Dictionary<int, List<int>> indexes = new Dictionary<int, List<int>>();

            // When toAdd is false, an empty dictionary is returned.
            if (toAdd)
            {
                int maxIndiv = this.kmAddressBookMod.MaxIndivAddress;
                // Each user owns MaxGroups + MaxPersons local numbers, starting at 1. The
                // candidate list starts full, and every number already used by a personal or group
                // entry is then removed. For example, with MaxCommonAddbooks 100 and a block size
                // of 25, user 2's device entry 128 maps to local number 3, which is removed.
                int countUnused = this.kmAddressBookMod.MaxGroups + this.kmAddressBookMod.MaxPersons;
                for (int i = 1; i <= maxIndiv; i++)
                {
                    List<int> ints = new List<int>(countUnused);
                    for (int j = 1; j <= countUnused; j++)
                    {
                        ints.Add(j);
                    }
                    if (this.allIndividualData.ContainsKey(i) && this.allIndividualData[i] != null)
                    {
                        foreach (var personalAddressEntry in this.allIndividualData[i])
                        {
                            // List.Remove drops only the first match and ignores a value that is
                            // not in the list. A local number outside 1 to the block size
                            // therefore leaves the list unchanged.
                            ints.Remove(this.ConvertIDToLocal(i, personalAddressEntry));
                        }
                    }

                    if (this.allGroupData.ContainsKey(i) && this.allGroupData[i] != null)
                    {
                        foreach (var groupAddressEntry in this.allGroupData[i])
                        {
                            ints.Remove(this.ConvertIDToLocal(i, groupAddressEntry));
                        }
                    }

                    // Every user from 1 to MaxIndivAddress gets a key, including users with no
                    // data, whose list stays full.
                    indexes.Add(i, ints);
                }
            }

            return indexes;
        }

        #region ViewInterface
        public event OperationResultDelegate OperationResultEvent
        {
            add
            {
                // Subscribers are added to and removed from the onOperationResult delegate field.
                this.onOperationResult += value;
            }
            remove
            {
                this.onOperationResult -= value;
            }
        }
        #endregion

        private int ConvertIDToLocal(int indvID, PERSONAL_ADDRESS_ENTRY entry)
        {
            // This reverses ConvertID. It subtracts the common block and the blocks of all earlier
            // users from the device ID. For example, with MaxCommonAddbooks 100, MaxPersons 20 and
            // MaxGroups 5, user 3's device ID 154 becomes 154 - 100 - 50 = 4. The result is also
            // stored in lastConvertedId.
            int c = this.kmAddressBookMod.MaxCommonAddbooks;
            int count = this.kmAddressBookMod.MaxPersons + this.kmAddressBookMod.MaxGroups;
            if (indvID == 1)
            {
                return this.lastConvertedId = entry.name_information.id - c;
            }
            return this.lastConvertedId = entry.name_information.id - c - count * (indvID - 1);
        }

        private int ConvertIDToLocal(int indvID, GROUP_ADDRESS_ENTRY entry)
        {
            // This uses the same formula as the personal overload, applied to a group's
            // name_information.id.
            int c = this.kmAddressBookMod.MaxCommonAddbooks;
            int count = this.kmAddressBookMod.MaxPersons + this.kmAddressBookMod.MaxGroups;
            if (indvID == 1)
            {
                return this.lastConvertedId = entry.name_information.id - c;
            }
            return this.lastConvertedId = entry.name_information.id - c - count * (indvID - 1);
        }

        private int ConvertIDToLocal(int indvID, ONE_TOUCH_KEY_ENTRY entry)
        {
            // One-touch keys store the target in address.address_id, so that ID is the one mapped
            // back to the user's local number.
            int c = this.kmAddressBookMod.MaxCommonAddbooks;
            int count = this.kmAddressBookMod.MaxPersons + this.kmAddressBookMod.MaxGroups;
            if (indvID == 1)
            {
                return this.lastConvertedId = entry.address.address_id - c;
            }
            return this.lastConvertedId = entry.address.address_id - c - count * (indvID - 1);
        }

        /// <summary>
        /// Maps a per-user local number to the device-wide number. Common entries come first, then
        /// each user gets a block of MaxPersons + MaxGroups numbers. For example, with
        /// MaxCommonAddbooks 100, MaxPersons 20 and MaxGroups 5, user 3, local 4 becomes 4 + 100 +
        /// 25 * 2 = 154. The result is also kept in lastConvertedId.
        /// </summary>
        public int ConvertID(int indvID, int IDtoconvert)
        {
            int c = this.kmAddressBookMod.MaxCommonAddbooks;
            int count = this.kmAddressBookMod.MaxPersons + this.kmAddressBookMod.MaxGroups;
            if (indvID == 1)
            {
                return this.lastConvertedId = IDtoconvert + c;
            }
            return this.lastConvertedId = IDtoconvert + c + count * (indvID - 1);
        }

        protected void ReadAllIndividualRecordsFromDevice(OperationResultDelegate callBack)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.ReadAllIndividualRecordsFromDevice(): Started");

            try
            {
                // The result starts empty, so a failure before the first page leaves no entries
                // from an earlier read.
                this.addressBookResult = new INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[0];
                this.SetUserToken(UserTokenKind.Default);
                this.indvAddressBookService.UserToken = this.token;

                create_individual_address_book_account_information_enumerationRequest enumerationRequest = new create_individual_address_book_account_information_enumerationRequest();
                // The enumeration is created with the page size that each list call returns at
                // most. Its handle is reused for every page and for the destroy call.
                enumerationRequest.number = this.maxReadContactsAtATime;

                create_individual_address_book_account_information_enumerationResponse enumerationResponse = this.indvAddressBookService.create_individual_address_book_account_information_enumeration(enumerationRequest);

                Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndividualRecordsFromDevice(): enumerationResponse.result = {0}", enumerationResponse.result);
                if (enumerationResponse.result != RESULT_CODE_TYPE.OK)
                {
                    throw new IndvAddressBookControllerException("UNEXPECTED_RESPONSE", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failure);
                }

                List<INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY> contacts = new List<INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY>();

                // A cancel ends the loop without END. The enumeration is still destroyed below,
                // and addressBookResult keeps whatever pages had arrived.
                while (!this.cancelRequested)
                {
                    get_individual_address_book_account_information_listRequest getListRequest = new get_individual_address_book_account_information_listRequest();
                    getListRequest.enumeration = enumerationResponse.enumeration;

                    get_individual_address_book_account_information_listResponse getListResponse = this.indvAddressBookService.get_individual_address_book_account_information_list(getListRequest);

                    Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndividualRecordsFromDevice(): getListResponse.result = {0}", getListResponse.result);

                    // WAITING means the device has no page ready yet. The loop sleeps and asks
                    // again without counting it as a page, so this repeats until another result
                    // arrives or a cancel is requested.
                    if (getListResponse.result == RESULT_CODE_TYPE.WAITING)
                    {
                        Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndividualRecordsFromDevice(): Go to sleep for a while");
                        Thread.Sleep(waitForAWhileConst);
                        continue;
                    }

                    // OK and END both may carry entries, so they are handled alike until the END
                    // check below. Any other result aborts the read.
                    if (getListResponse.result != RESULT_CODE_TYPE.OK && getListResponse.result != RESULT_CODE_TYPE.END)
                    {
                        throw new IndvAddressBookControllerException("UNEXPECTED_RESPONSE", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failure);
                    }

                    if (getListResponse.individual_address_book_account_information != null)
                    {
                        contacts.AddRange(getListResponse.individual_address_book_account_information);
                        // addressBookResult is refreshed after every page so that readers see partial results
                        // while loading continues.
                        this.addressBookResult = contacts.ToArray();
                        // The model's count follows the running total, so after three pages of 10,
                        // 10 and 4 entries it is 24.
                        this.kmAddressBookMod.CountIndivAddress = contacts.Count;
                        if (callBack != null)
                        {
                            // Each page is reported to the callback as a single Loading group,
                            // with one IndvAddress result for each entry on that page.
                            GroupOperationResultDescription result = new GroupOperationResultDescription(OperationType.Loading);
                            foreach (var res in getListResponse.individual_address_book_account_information)
                            {
                                OperationResultDescription tempres = new OperationResultDescription(this.GetIndividualAddressValueByINDIVIDUAL_ADDRESS_ACCOUNT_ENTRY(res, false), OperationResult.IndvAddress);
                                result.Results.Add(tempres);
                            }
                            callBack.Invoke(this, result);
                        }
                    }

                    // The END check comes after the entries are stored, so the entries on the
                    // final page are kept.
                    if (getListResponse.result == RESULT_CODE_TYPE.END)
                    {
                        break;
                    }
                }

                this.addressBookResult = contacts.ToArray();

                destroy_individual_address_book_account_information_enumerationRequest destroyEnumerationRequest = new destroy_individual_address_book_account_information_enumerationRequest();
                destroyEnumerationRequest.enumeration = enumerationResponse.enumeration;

                destroy_individual_address_book_account_information_enumerationResponse destroyEnumerationResponse = this.indvAddressBookService.destroy_individual_address_book_account_information_enumeration(destroyEnumerationRequest);

                Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndividualRecordsFromDevice(): destroyEnumerationResponse.result = {0}", destroyEnumerationResponse.result);

                // A failed destroy throws even after every page has been read. The entries are
                // already stored in addressBookResult by then.
                if (destroyEnumerationResponse.result != RESULT_CODE_TYPE.OK)
                {
                    throw new IndvAddressBookControllerException("UNEXPECTED_RESPONSE", OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo.Failure);
                }

                if (addressBookResult == null)
                {
                    addressBookResult = new INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY[0];
                }

                Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndividualRecordsFromDevice(): GetPersonalRecordsCount = {0}", this.addressBookResult.Length);
            }
            catch (Exception ex)
            {
                // Both device errors and the controller's own exceptions pass through
                // ConvertException before reaching the caller.
                Logger.LogError("IndvAddressBookBRAVALIAController.ReadAllIndividualRecordsFromDevice(): Exception caught:", ex);
                throw this.ConvertException(ex);
            }
        }

        public IndvAddressValue GetIndvMainRecord(int id, bool findById)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvMainRecord(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvMainRecord(): id = {0}", id);

            try
            {
                IndvAddressValue res = null;
                // The record is looked up first among the entries read from the device. If none is
                // found, the users queued for addition are checked.
                var addressEntry = this.GetIndividualAddressEntryFromLocal(id, findById);
                if (addressEntry == null)
                {
                    //try to find in new added indvs (not yet in device)
                    foreach (IndvAddressValue c in cacheAddIndvEntries)
                    {
                        // New users are matched on IndvID whatever findById is. When nothing
                        // matches, the method returns null.
                        if (c.IndvID == id)
                        {
                            res = c;
                            break;
                        }
                    }
                }
                else
                {
                    res = GetIndividualAddressValueByINDIVIDUAL_ADDRESS_ACCOUNT_ENTRY(addressEntry, false);
                }
                return res;
            }
            catch (Exception ex)
            {
                Logger.LogError("IndvAddressBookBRAVALIAController.GetIndvMainRecord(): Exception caught:", ex);
                throw this.ConvertException(ex);
            }
        }

        private INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY GetIndividualAddressEntryFromLocal(int id, bool findById)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndividualAddressEntryFromLocal(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndividualAddressEntryFromLocal(): id = {0}", id);

            INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY result = null;
            // contacts read from device and added (not saved yet)
            IEnumerable[] sources = { this.addressBookResult, this.validaddressBookResult };

            // With findById the ID is compared against name_information.id in both arrays. The
            // break ends only the scan of the current array, so the second array is still scanned,
            // and a match there replaces one from the first.
            if (findById)
            {
                // search id fild as a id parameter inside the contacts
                foreach (var contactsArray in sources)
                {
                    foreach (INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY contact in contactsArray)
                    {
                        if (contact.name_information.id == id)
                        {
                            result = contact;
                            break;
                        }
                    }
                }
            }
            else if (this.addressBookResult.Count() > id)
            {
                result = this.addressBookResult[id];
            }

            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndividualAddressEntryFromLocal(): Finished. Was found = {0}", result != null);
            return result;
        }
    }
}
