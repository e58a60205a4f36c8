/*
 * Converts departments between the controller's value model (IndvAddressValue with its accounts
 * and users) and the device's SOAP entry (INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY). It also lists free
 * department numbers and drains two add queues to the device. SubmitCacheAddIndv takes queued
 * departments in batches, numbers the unnumbered ones from freeUserNumbers, and converts each one
 * through GetINDIVIDUAL_ADDRESS_ACCOUNT_ENTRYByIndividualAddressValue. It sends each batch with
 * add_individual_address_book_account_information and publishes one result group per batch through
 * OnDataChangedEvent. SubmitCacheAddIndvPersons does the same for contacts, grouped per
 * department. Both methods share cancelRequested, token, isChanged, the capacity limits in
 * kmAddressBookMod and the lock-guarded valid result lists.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.AddressBookController;
using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
using VELRITIX.AccessDevice.DeviceController.Core.Client.Models;
using VELRITIX.AccessDevice.DeviceController.Core.Common;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using Message = OBROVIK.Utility.DomainModel.TaskManager.Enum.OperationStatusInfo;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual.RESULT_CODE_TYPE;
using USER_INFORMATION_ENTRY = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual.USER_INFORMATION_ENTRY;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA
{
    public partial class IndvAddressBookBRAVALIAController : IAddressBookIndividualController
    {
        /// <summary>
        /// Builds the controller's value from a device entry. It copies the id, the name and the
        /// furigana (which becomes DisplayNameKana), then the accounts that have both a code and a
        /// name, then every user in array order. isTOC is only logged and does not change the
        /// result. iab and iab.name_information are dereferenced directly, so both must be
        /// non-null.
        /// </summary>
        public IndvAddressValue GetIndividualAddressValueByINDIVIDUAL_ADDRESS_ACCOUNT_ENTRY(INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY iab, bool isTOC)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetPersonalAddressValueByINDIVIDUAL_ADDRESS_ACCOUNT_ENTRY(): Started");

            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetPersonalAddressValueByINDIVIDUAL_ADDRESS_ACCOUNT_ENTRY(): isTOC = {0}", isTOC);

            InfoINDIVIDUAL_ADDRESS_ACCOUNT_ENTRYAccount("IndvAddressBookBRAVALIAController.GetPersonalAddressValueByINDIVIDUAL_ADDRESS_ACCOUNT_ENTRY(): (1) iab:", iab);

            IndvAddressValue tabEntry = new IndvAddressValue();
            tabEntry.IndvID = iab.name_information.id;
            tabEntry.DisplayName = ConvertToNotNullString(iab.name_information.name);
            // The device's furigana field fills DisplayNameKana. The reverse conversion writes it
            // back from either DisplayNameKana or DisplayName, depending on LocaleChecker.
            tabEntry.DisplayNameKana = ConvertToNotNullString(iab.name_information.furigana);
            tabEntry.Sharing = ConvertSHAREDSETTINGTYPEToSharingType(iab.shared_setting);

            // When iab.account is null, IndvAccountList is not assigned and keeps whatever the new
            // IndvAddressValue started with.
            if (iab.account != null)
            {
                // This is only an array copy. Accounts are filtered by the check inside the loop.
                List<ACCOUNT_INFORMATION_ENTRY> filteredAccounts = iab.account.ToList();

                List<IndvAddressValue.AccountContent> contents = new List<IndvAddressValue.AccountContent>();

                foreach (ACCOUNT_INFORMATION_ENTRY accountInformationEntry in filteredAccounts)
                {
                    // An account is kept only when both its code and its name are non-empty. For
                    // example, code "12" with an empty name is dropped. Each kept account is
                    // tagged with the department's id so it can be traced back to the department.
                    if (!string.IsNullOrEmpty(accountInformationEntry.account_code) && !string.IsNullOrEmpty(accountInformationEntry.account_name))
                    {
                        IndvAddressValue.AccountContent content = new IndvAddressValue.AccountContent
                        {
                            IndvID = tabEntry.IndvID,
                            AccountId = accountInformationEntry.account_code,
                            AccountName = accountInformationEntry.account_name
                        };

                        contents.Add(content);
                    }
                }

                tabEntry.IndvAccountList = contents;
            }

            if (iab.user != null)
            {
                // Each device user becomes a UsersValue tagged with the department id. The loop
                // relies on tabEntry.UserList.Users already existing on a new IndvAddressValue,
                // because it adds to that list without creating it.
                for (int i = 0; i < iab.user.Length; i++)
                {
                    UsersValue user = new UsersValue();
                    user.IndvID = tabEntry.IndvID;
                    user.UserID = iab.user[i].id;
                    user.UserLogin = ConvertToNotNullString(iab.user[i].login_user_name);
                    user.UserName = ConvertToNotNullString(iab.user[i].user_name);
                    tabEntry.UserList.Users.Add(user);
                }
            }

            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndividualAddressValueByINDIVIDUAL_ADDRESS_ACCOUNT_ENTRY(): (2) pav:", tabEntry);

            return tabEntry;
        }

        /// <summary>
        /// Builds the device entry for a department. It sets the id, the name and the sharing
        /// setting, keeps only the accounts whose AccountId parses as an int, and copies the users
        /// into a fixed-size array. The furigana field is picked according to the locale. isTOC is
        /// only logged. SubmitCacheAddIndv calls this method for every department it sends.
        /// </summary>
        public INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY GetINDIVIDUAL_ADDRESS_ACCOUNT_ENTRYByIndividualAddressValue(IndvAddressValue iav, bool isTOC)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetINDIVIDUAL_ADDRESS_ACCOUNT_ENTRYByIndividualAddressValue(): Started");

            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetINDIVIDUAL_ADDRESS_ACCOUNT_ENTRYByIndividualAddressValue(): isTOC = {0}", isTOC);

            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetINDIVIDUAL_ADDRESS_ACCOUNT_ENTRYByIndividualAddressValue(): (1) pav: ", iav);

            INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY iae = new INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY();
            iae.name_information = new NAME_INFORMATION_ENTRY(); ;
            // The user array is sized to kmAddressBookMod.MaxSpecifiedUsers before the users are known. Slots
            // past Users.Count stay null, and the whole array becomes null when there are no
            // users.
            iae.user = new USER_INFORMATION_ENTRY[kmAddressBookMod.MaxSpecifiedUsers];
            iae.name_information.id = iav.IndvID;
            // The Specified flags mark the id and the shared setting as present for XML
            // serialization. If a flag is false, the matching value is left out of the SOAP
            // request.
            iae.name_information.idSpecified = true;
            iae.name_information.name = iav.DisplayName;
            iae.shared_setting = ConvertSharingTypeToSHAREDSETTINGTYPE(iav.Sharing);
            iae.shared_settingSpecified = true;

            List<ACCOUNT_INFORMATION_ENTRY> accounts = new List<ACCOUNT_INFORMATION_ENTRY>();

            // IndvAccountList must be non-null here, because Any() is called on it directly.
            if (iav.IndvAccountList.Any())
            {
                foreach (IndvAddressValue.AccountContent accountContent in iav.IndvAccountList)
                {
                    // Only accounts whose AccountId parses as an int are sent, and the original
                    // string is kept unchanged. For example, "007" is kept as "007". "A1", an
                    // empty string, or "99999999999" (which overflows int) are dropped without any
                    // error.
                    bool isValid = int.TryParse(accountContent.AccountId, out _);

                    if (isValid == true)
                    {
                        ACCOUNT_INFORMATION_ENTRY account = new ACCOUNT_INFORMATION_ENTRY
                        {
                            account_name = accountContent.AccountName,
                            account_code = accountContent.AccountId
                        };

                        accounts.Add(account);
                    }
                }
            }

            // When no account qualifies, the entry carries an empty array rather than null.
            iae.account = accounts.ToArray();

            if (iav.UserList.Users.Count > 0)
            {
                // Users are placed by position into the array sized to MaxSpecifiedUsers.
                // Users.Count must not exceed that size, or the indexing throws.
                for (int i = 0; i < iav.UserList.Users.Count; i++)
                {
                    iae.user[i] = new USER_INFORMATION_ENTRY();
                    iae.user[i].id = iav.UserList.Users[i].UserID;
                    iae.user[i].idSpecified = true;
                    iae.user[i].user_name = iav.UserList.Users[i].UserName;
                    iae.user[i].login_user_name = iav.UserList.Users[i].UserLogin;
                }
            }
            else
            {
                iae.user = null;
            }

            // With subnames available, DisplayNameKana is sent as the furigana. Otherwise
            // DisplayName is sent in that field. For example, if the locale has no subnames and
            // DisplayName is "Sales", the furigana is "Sales" whatever DisplayNameKana holds.
            iae.name_information.furigana = LocaleChecker.IsSubnameAvailable ? iav.DisplayNameKana : iav.DisplayName;

            InfoINDIVIDUAL_ADDRESS_ACCOUNT_ENTRY("IndvAddressBookBRAVALIAController.GetINDIVIDUAL_ADDRESS_ACCOUNT_ENTRYByIndividualAddressValue() iae:", iae);

            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetINDIVIDUAL_ADDRESS_ACCOUNT_ENTRYByIndividualAddressValue(): Finished");

            return iae;
        }

        /// <summary>Gets a list with the individual address numbers which are not used by the current individual addresses.</summary>
        /// <param name="toAdd">When false, an empty list is returned.</param>
        public List<int> GetUnusedPropertyIndexes(bool toAdd)
        {
            // Builds the candidates 0 through kmAddressBookMod.MaxIndivAddress inclusive, then removes every
            // number already used by an entry in addressBookResult. For example, with a maximum of 3 and ids 1
            // and 3 in use, the result is [0, 2]. Ids outside the range are ignored by Remove.
            if (toAdd)
            {
                int maxIndvAddress = kmAddressBookMod.MaxIndivAddress;
                List<int> unusedIndexes = new List<int>(maxIndvAddress);
                // The loop runs through maxIndvAddress inclusive, so the list receives
                // maxIndvAddress + 1 candidates. That is one more than the capacity it was created
                // with, so the list grows once.
                for (int i = 0; (i <= maxIndvAddress); i = (i + 1))
                {
                    unusedIndexes.Add(i);
                }
                foreach (INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY eab in addressBookResult)
                {
                    // Remove deletes one occurrence of the id. Each candidate appears only once,
                    // so a repeated id in addressBookResult simply removes nothing the second
                    // time.
                    unusedIndexes.Remove(eab.name_information.id);
                }
                return unusedIndexes;
            }
            else
            {
                // A new empty list is returned on each call, so callers may change it freely.
                return new List<int>();
            }
        }

        /// <summary>
        /// Sends the queued departments in cacheAddIndvEntries to the device in batches of at most
        /// maxAddIndvAtATime. It publishes one group result per batch. The loop ends when cacheAddIndvEntries is
        /// empty or when cancelRequested is set.
        /// </summary>
        protected void SubmitCacheAddIndv()
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheAddIndv(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheAddIndv(): cacheAddIndv.Count = {0}, maxAddIndvAtATime = {1}", cacheAddIndvEntries.Count, maxAddIndvAtATime);
            try
            {
                // The count is seeded once from addressBookResult and then kept locally, growing by what the
                // device accepts, so later capacity checks do not re-read the device.
                int currentIndvCount = addressBookResult.Length;
                // The loop depends on each pass shrinking cacheAddIndvEntries, either through the
                // move into addingIndvs or through the Clear in the full branch.
                while ((cacheAddIndvEntries.Count > 0))
                {
                    // Cancellation is checked only between batches. A batch that has already
                    // started finishes, and the entries still queued stay in cacheAddIndvEntries.
                    if (cancelRequested)
                    {
                        Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheAddIndv(): Cancelled");
                        break;
                    }
                    // Each batch gets its own result group, which is published once at the end of
                    // the pass, whether the batch succeeded or failed.
                    GroupOperationResultDescription groupResult = new GroupOperationResultDescription(OperationType.AddIndv);
                    // Maps each department id sent in this batch to its result, so the failures
                    // listed in the device's error_information can be matched back to the right
                    // entries.
                    Dictionary<int, OperationResultDescription> results = new Dictionary<int, OperationResultDescription>(maxAddIndvAtATime);
                    try
                    {
                        // Once the local count reaches the maximum, every entry still queued fails
                        // without a device call. Each is reported under its IdOld with the
                        // capacity status. The queue is then cleared, and continue publishes
                        // nothing more and ends the loop because the queue is now empty.
                        if ((kmAddressBookMod.MaxIndivAddress <= currentIndvCount))
                        {
                            Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheAddIndv(): model.MaxIndivAddress = currentIndvCount");
                            foreach (IndvAddressValue eav in cacheAddIndvEntries)
                            {
                                OperationResultDescription rqtSimpleResult = new OperationResultDescription(eav.IdOld, eav.DisplayName, OperationResult.Error);
                                rqtSimpleResult.SetException(new IndvAddressBookControllerException(String.Format("The maximum number of {0} departments has been reached.", kmAddressBookMod.MaxIndivAddress), OperationStatusInfo.AddressBookCannotRegisterMoreA));
                                groupResult.Results.Add(rqtSimpleResult);
                            }
                            OnDataChangedEvent(groupResult);
                            cacheAddIndvEntries.Clear();
                            continue;
                        }
                        // The batch size is the smaller of the free capacity and the per-call
                        // limit. For example, with MaxIndivAddress 100, currentIndvCount 97 and
                        // maxAddIndvAtATime 10, count is 3. The remaining entries wait for the
                        // next pass, which then meets the full check if all 3 were accepted.
                        int count = Math.Min((kmAddressBookMod.MaxIndivAddress - currentIndvCount), maxAddIndvAtATime);
                        List<IndvAddressValue> addingIndvs = new List<IndvAddressValue>(count);
                        // Moves the batch out of cacheAddIndvEntries through
                        // MoveFromListToListItemsWithLock, so these entries are not sent again on
                        // a later pass.
                        MoveFromListToListItemsWithLock(cacheAddIndvEntries, addingIndvs, count);
                        List<INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY> newIndividuals = new List<INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY>();
                        foreach (IndvAddressValue indv in addingIndvs)
                        {
                            // A negative IndvID means no number has been assigned yet. It takes
                            // the next entry of freeUserNumbers and advances freeUserNumberIndex, so each new department
                            // consumes one number.
                            if (indv.IndvID < 0)
                            {
                                indv.IndvID = freeUserNumbers[freeUserNumberIndex++];
                            }
                            // If freeUserNumbers runs out, the indexing above throws. The catch
                            // below then marks every result already in this batch's group as
                            // failed.
                            var newIndividual = GetINDIVIDUAL_ADDRESS_ACCOUNT_ENTRYByIndividualAddressValue(indv, false);
                            // A negative id that remains after numbering is sent to the device as
                            // 0. The local results, however, stay keyed by indv.IndvID.
                            if (newIndividual.name_information.id < 0)
                            {
                                newIndividual.name_information.id = 0;
                            }
                            newIndividuals.Add(newIndividual);
                            // Every entry starts as OK. Only failures that the device reports, or
                            // an exception in this batch, change that.
                            OperationResultDescription individualAddressResult = new OperationResultDescription(indv.IndvID, indv.DisplayName, OperationResult.OK, "");
                            groupResult.Results.Add(individualAddressResult);
                            // Dictionary.Add throws on a repeated IndvID within one batch. The
                            // catch below then fails the whole batch, including the entries added
                            // before it.
                            results.Add(indv.IndvID, individualAddressResult);
                        }
                        // The entries are added to validaddressBookResult under its lock before the device call, so validaddressBookResult
                        // already holds them even if the call fails.
                        lock (validaddressBookResult)
                        {
                            validaddressBookResult.AddRange(newIndividuals);
                        }

                        // isChanged is set before the call, so it is set even when the device
                        // rejects the batch.
                        this.isChanged = true;

                        // The current token is assigned before every call, so each batch uses
                        // whatever token the controller holds at that moment.
                        indvAddressBookService.UserToken = token;
                        var result = indvAddressBookService.add_individual_address_book_account_information(newIndividuals.ToArray());
                        Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheAddIndv(): res.result = {0}", result.result);
                        // A non-OK result with per-entry error_information fails only the listed
                        // entries and keeps the rest as OK. A non-OK result with no details
                        // throws, and the whole batch then fails.
                        if (result.result != (RESULT_CODE_TYPE.OK))
                        {
                            string errorDesc;
                            OperationStatusInfo operationStatus;
                            if (result.result == (RESULT_CODE_TYPE.BUSY))
                            {
                                errorDesc = "System is busy";
                                operationStatus = OperationStatusInfo.AddressBookSystemIsBusy;
                            }
                            else
                            {
                                errorDesc = "Internal error";
                                operationStatus = OperationStatusInfo.AddressBookOtherWSInternalError;
                            }

                            var theException = new IndvAddressBookControllerException (errorDesc, operationStatus);

                            if (result.error_information != null && result.error_information.Length != 0)
                            {
                                // The count advances by the entries the device did not list as
                                // errors. For example, 5 sent with 2 errors adds 3.
                                currentIndvCount = (currentIndvCount + (newIndividuals.Count - result.error_information.Length));
                                foreach (var address in result.error_information)
                                {
                                    OperationResultDescription individualResult;
                                    // Error entries are matched by the id the device reports,
                                    // against the ids used as keys above.
                                    if (results.TryGetValue(address.name_information.id, out individualResult))
                                    {
                                        string message;
                                        OperationStatusInfo operationStatusInfo;
                                        // Maps the device's per-entry code to a message and a
                                        // status. CAPACITY_LIMIT and THE_ID_USED get specific
                                        // statuses, BUSY gets the busy status, and any other code
                                        // becomes the internal-error status.
                                        if (address.result == RESULT_CODE_TYPE.CAPACITY_LIMIT)
                                        {
                                            message = string.Format("The maximum number of {0} departments has been reached.", kmAddressBookMod.MaxIndivAddress);
                                            operationStatusInfo = Message.AddressBookCannotRegisterMoreA;
                                        }
                                        else if (address.result == RESULT_CODE_TYPE.THE_ID_USED)
                                        {
                                            message = string.Format("Error adding department. Number {0} already in use.", address.name_information.id);
                                            operationStatusInfo = Message.AddressBookInternalErrorDuplicatedId;
                                        }
                                        else if (address.result == RESULT_CODE_TYPE.BUSY)
                                        {
                                            message = "System is busy";
                                            operationStatusInfo = Message.AddressBookSystemIsBusy;
                                        }
                                        else
                                        {
                                            message = "Internal error";
                                            operationStatusInfo = OperationStatusInfo.AddressBookOtherWSInternalError;
                                        }

                                        individualResult.SetException(new IndvAddressBookControllerException(message, operationStatusInfo));
                                    }
                                    else
                                    {
                                        // An error entry whose id matches nothing in this batch is
                                        // added back to the count, the same as an accepted entry.
                                        currentIndvCount = (currentIndvCount + 1);
                                    }
                                }
                            }
                            else
                            {
                                // Sends the batch-wide failure to the catch below, which marks
                                // every result in the group.
                                throw theException;
                            }
                        }
                        else
                        {
                            // On full success, every entry sent is counted as added.
                            currentIndvCount = (currentIndvCount + newIndividuals.Count);
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheAddIndv(): Exception caught:", e);
                        // One converted exception is shared by every result in the group, so each
                        // entry in the batch reports the same failure.
                        Exception newException = ConvertException(e);
                        foreach (OperationResultDescription result in groupResult.Results)
                        {
                            result.SetException(newException);
                        }
                    }
                    // This point is reached after both success and a caught failure. It is skipped
                    // only by the full-capacity continue and the cancel break.
                    OnDataChangedEvent(groupResult);
                }
            }
            catch (Exception e)
            {
                Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheAddPersons(): Exception caught:", e);
                // Only errors outside the batch loop, such as reading addressBookResult, reach this point and
                // propagate.
                throw ConvertException(e);
            }
        }

        /// <summary>
        /// Groups the queued contacts in cacheAddPersonals by department and sends each department's contacts in
        /// batches of at most maxAddContactsAtATime, checked against kmAddressBookMod.MaxPersons per department.
        /// </summary>
        protected void SubmitCacheAddIndvPersons()
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvPersons(): Started");

            try
            {
                // Departments are keyed by the int parsed from each contact's IndvID string. A
                // non-numeric IndvID makes int.Parse throw FormatException, which reaches the
                // outer catch before anything is sent.
                var contactsByDepartment = new Dictionary<int, List<IndvPersonalAddressValue>>();

                foreach (var indvPersonalAddressValue in cacheAddPersonals)
                {
                    var indvID = int.Parse(indvPersonalAddressValue.IndvID);

                    // Contacts keep their queue order within each department. For example, a queue
                    // of A(dept 2), B(dept 5), C(dept 2) becomes 2 → [A, C] and 5 → [B].
                    if (!contactsByDepartment.ContainsKey(indvID))
                    {
                        contactsByDepartment.Add(indvID, new List<IndvPersonalAddressValue>());
                        contactsByDepartment[indvID].Add(indvPersonalAddressValue);
                    }
                    else
                    {
                        contactsByDepartment[indvID].Add(indvPersonalAddressValue);
                    }
                }

                // Each department is sent separately with its own capacity count. Dictionary
                // enumeration follows no order that this code relies on.
                foreach (var item in contactsByDepartment)
                {
                    // The starting count for a department comes from allIndividualData, and it is 0 when allIndividualData is
                    // null or has no entry for that department.
                    var currentPersonalGroupCount = allIndividualData != null && allIndividualData.ContainsKey(item.Key) ? allIndividualData[item.Key].Length : 0;

                    Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvPersons(): individual Id = {0}, cacheAddIndvPersons.Count = {1}, maxAddContactsAtATime = {2}", item.Key, item.Value, maxAddContactsAtATime);

                    while (item.Value.Count > 0)
                    {
                        // The group is created before the cancel check. A cancelled pass breaks
                        // out before the publish below, so it publishes nothing.
                        GroupOperationResultDescription groupResult = new GroupOperationResultDescription(OperationType.AddIndvContact);
                        try
                        {
                            // break leaves only this department's loop. Each later department
                            // stops at its first check, and cacheAddPersonals is still cleared afterwards.
                            if (cancelRequested)
                            {
                                Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvPersons(): Cancelled");
                                break;
                            }
                            // Results are keyed by ConvertID(item.Key, group.Id). A device error
                            // is matched only when the id that the device reports equals that key.
                            Dictionary<int, OperationResultDescription> results = new Dictionary<int, OperationResultDescription>(maxAddContactsAtATime);
                            // When a department is full, all of its remaining contacts fail with
                            // the contact-capacity status under their IdOld, without a device
                            // call. The list is then cleared, and continue moves on to the next
                            // department.
                            if ((kmAddressBookMod.MaxPersons <= currentPersonalGroupCount))
                            {
                                Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvPersons(): model.MaxGroups = currentGroupCount");
                                foreach (var eav in item.Value)
                                {
                                    OperationResultDescription rqtSimpleResult = new OperationResultDescription(eav.IdOld, eav.DisplayName, OperationResult.Error);
                                    rqtSimpleResult.SetException(new IndvAddressBookControllerException(String.Format("The maximum number of {0} contacts has been reached.", kmAddressBookMod.MaxPersons), OperationStatusInfo.AddressBookCannotRegisterMorePersonalGroup));
                                    groupResult.Results.Add(rqtSimpleResult);
                                }
                                OnDataChangedEvent(groupResult);
                                item.Value.Clear();
                                continue;
                            }
                            // For example, with MaxPersons 500, a department holding 495 and
                            // maxAddContactsAtATime 20, the batch size is 5.
                            int count = Math.Min((kmAddressBookMod.MaxPersons - currentPersonalGroupCount), maxAddContactsAtATime);
                            List<IndvPersonalAddressValue> addingGroups = new List<IndvPersonalAddressValue>(count);
                            // Moving the batch out of the department's list is what lets the while
                            // loop end.
                            MoveFromListToListItemsWithLock(item.Value, addingGroups, count);
                            List<PERSONAL_ADDRESS_ENTRY> newPersonalGroups = new List<PERSONAL_ADDRESS_ENTRY>();
                            foreach (IndvPersonalAddressValue group in addingGroups)
                            {
                                if (group.Id < 0)
                                {
                                    // Unnumbered contacts take their number from this department's
                                    // list in freeLocalNumbers. The index freeLocalNumberIndex is shared by all departments.
                                    group.Id = freeLocalNumbers[item.Key][freeLocalNumberIndex++];
                                }
                                // Each contact is converted by
                                // GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue. As with
                                // departments, a negative id is then sent as 0.
                                var newPersonalGroup = GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue(group, false);
                                if (newPersonalGroup.name_information.id < 0)
                                {
                                    newPersonalGroup.name_information.id = 0;
                                }
                                newPersonalGroups.Add(newPersonalGroup);
                                // The result is reported under the contact's own Id, while the
                                // lookup key above is the converted id.
                                OperationResultDescription groupResult2 = new OperationResultDescription(group.Id, group.DisplayName, OperationResult.OK, "");
                                groupResult.Results.Add(groupResult2);
                                results.Add(ConvertID(item.Key, group.Id), groupResult2);
                            }
                            // The contacts are added to validaddressBookResultPersonalDest under its lock before the device call.
                            lock (validaddressBookResultPersonalDest)
                            {
                                validaddressBookResultPersonalDest.AddRange(newPersonalGroups);
                            }

                            this.isChanged = true;

                            indvAddressBookService.UserToken = token;
                            // The department number is passed alongside the batch, so one call
                            // only ever adds contacts to one department.
                            var result = indvAddressBookService.add_individual_personal_address(newPersonalGroups.ToArray(), item.Key);
                            Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheAddPersons(): res.result = {0}", result.result);
                            if (result.result != (RESULT_CODE_TYPE.OK))
                            {
                                string errorDesc;
                                OperationStatusInfo operationStatus;

                                if (result.result == (RESULT_CODE_TYPE.BUSY))
                                {
                                    errorDesc = "System is busy";
                                    operationStatus = OperationStatusInfo.AddressBookSystemIsBusy;
                                }
                                else
                                {
                                    errorDesc = "Internal error";
                                    operationStatus = OperationStatusInfo.AddressBookOtherWSInternalError;
                                }
                                var theException = new IndvAddressBookControllerException(errorDesc, operationStatus);
                                if (result.error_information != null && result.error_information.Length != 0)
                                {
                                    // Same arithmetic as for departments. For example, 10 sent
                                    // with 3 errors adds 7, and each unmatched error entry then
                                    // adds 1 more.
                                    currentPersonalGroupCount = (currentPersonalGroupCount + (newPersonalGroups.Count - result.error_information.Length));
                                    foreach (var address in result.error_information)
                                    {
                                        OperationResultDescription groupResult2;
                                        if (results.TryGetValue(address.name_information.id, out groupResult2))
                                        {
                                            string message;
                                            OperationStatusInfo operationStatusInfo;

                                            if (address.result == (RESULT_CODE_TYPE.CAPACITY_LIMIT))
                                            {
                                                message = string.Format("The maximum number of {0} contacts has been reached.", kmAddressBookMod.MaxPersons);
                                                operationStatusInfo = OperationStatusInfo.AddressBookCannotRegisterMorePersonalGroup;
                                            }
                                            else if (address.result == (RESULT_CODE_TYPE.THE_ID_USED))
                                            {
                                                // The message names the number the device reported,
                                                // which is the converted id rather than the
                                                // contact's own Id.
                                                message = string.Format("Error adding contact. Number {0} already in use.", address.name_information.id);
                                                operationStatusInfo = OperationStatusInfo.AddressBookErrorDuplicatedPersonalId;
                                            }
                                            else if (address.result == (RESULT_CODE_TYPE.BUSY))
                                            {
                                                message = "System is busy";
                                                operationStatusInfo = OperationStatusInfo.AddressBookSystemIsBusy;
                                            }
                                            else
                                            {
                                                message = "Internal error";
                                                operationStatusInfo = OperationStatusInfo.AddressBookOtherWSInternalError;
                                            }

                                            groupResult2.SetException(new IndvAddressBookControllerException(message, operationStatusInfo));
                                        }
                                        else
                                        {
                                            currentPersonalGroupCount = (currentPersonalGroupCount + 1);
                                        }
                                    }
                                }
                                else
                                {
                                    // With no per-entry details, the whole batch is failed by the
                                    // catch below.
                                    throw theException;
                                }
                            }
                            else
                            {
                                // On full success, every contact in the batch counts toward this
                                // department's capacity.
                                currentPersonalGroupCount = (currentPersonalGroupCount + newPersonalGroups.Count);
                            }
                        }
                        catch (Exception e)
                        {
                            Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheAddPersons(): Exception caught:", e);
                            // One converted exception is applied to every result in the batch,
                            // including results that were created as OK.
                            Exception newException = ConvertException(e);
                            foreach (OperationResultDescription result in groupResult.Results)
                            {
                                result.SetException(newException);
                            }
                        }
                        // Publishes one group per batch for each department, after both success
                        // and a caught failure.
                        OnDataChangedEvent(groupResult);
                    }
                }

                // The queue is cleared only after all departments have run. An exception thrown
                // before this point leaves cacheAddPersonals as it was.
                cacheAddPersonals.Clear();
            }
            catch (Exception e)
            {
                Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheAddPersons(): Exception caught:", e);
                // Failures outside the batch loops, such as a bad IndvID during grouping,
                // propagate as the converted exception, and the queue is not cleared.
                throw ConvertException(e);
            }
        }
    }
}
