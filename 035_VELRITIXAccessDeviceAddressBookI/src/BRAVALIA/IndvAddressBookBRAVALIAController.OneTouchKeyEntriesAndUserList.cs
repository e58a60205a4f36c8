/*
 * Reads, queries and deletes the one-touch keys of individual address-book entries on the device
 * through SOAP services, and also reads the device's user list. ReadAllIndvOneTouchKeysFromDevice
 * pages through a device enumeration and caches the entries per individual id in
 * oneTouchIndexWiseDestinations and in the flat oneTouchKeyGetList. GetAllKeys,
 * GetOneTouchKeyRecordByIndex, GetUnusedNumbersForOneTouchKey and IsAlreadyExistOneTouchKey answer
 * only from that cache, so they reflect the device only after a read. Deletions queued in
 * oneTouchGetListDestIndexWise are sent in batches by SubmitCacheRemoveIndvOneTouchKeys, which
 * reports per-key outcomes through OnDataChangedEvent and then empties the queue. A
 * cancelRequested flag, reset at the start of each read, lets both the read and the delete loops
 * stop between device calls.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using VELRITIX.AccessDevice.AddressBookController.AddressBookUtils;
using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList;
using VELRITIX.AccessDevice.UserController.Exceptions;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.RESULT_CODE_TYPE;
using UserListResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.UserList.RESULT_CODE_TYPE;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA
{
    /// <summary>
    ///   Class used to read OneTouchKeys
    /// </summary>
    public partial class IndvAddressBookBRAVALIAController : IAddressBookIndividualController
    {
        /// <summary>
        /// Return list of IndvOneTouchKeyValue for each IndvId
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, List<IndvOneTouchKeyValue>> GetAllKeys()
        {
            // The individual list drives the outer loop, so an individual that has keys cached but
            // is absent from this list does not appear in the result.
            List<IndvAddressValue> individuals = GetAllProperties();
            var result = new Dictionary<int, List<IndvOneTouchKeyValue>>();
            foreach (IndvAddressValue indv in individuals)
            {
                int id = indv.IndvID;
                // The count and the per-index lookup are separate calls; each index from zero up
                // to the count is read from the cached array of this individual.
                int keysCount = GetIndvOneTouchKeysCount(id);
                List<IndvOneTouchKeyValue> keysList = new List<IndvOneTouchKeyValue>();
                for (int i = 0; i < keysCount; i++)
                {
                    // GetOneTouchKeyRecordByIndex returns null when the id is not cached or the
                    // index is past the cached array, and that null is added to the list as is.
                    IndvOneTouchKeyValue key = GetOneTouchKeyRecordByIndex(i, id);
                    keysList.Add(key);
                }

                // Dictionary.Add throws ArgumentException if the individual list yields the same
                // IndvID twice.
                result.Add(id, keysList);
            }
            return result;
        }

        /// <summary>
        ///   Submitting cached for removing OneTouchKeys
        /// </summary>
        private void SubmitCacheRemoveIndvOneTouchKeys()
        {
            Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(SubmitCacheRemoveIndvOneTouchKeys)}(): Started");
            try
            {
                var result = new GroupOperationResultDescription(OperationType.DeleteIndvOneTouchKey);
                // Each pair holds a queued list of keys to delete, and its Key is passed to the
                // device as the second argument of the delete call.
                foreach (var pair in oneTouchGetListDestIndexWise)
                {
                    // Declared outside the inner try so the catch below can reach the results of
                    // the batch in flight.
                    var batchResults = new List<OperationResultDescription>();
                    try
                    {
                        while (pair.Value.Count > 0)
                        {
                            // A cancel only breaks this while loop; the foreach still visits the
                            // remaining pairs, each of which breaks on its first pass, and the
                            // results gathered so far are still raised and the queue is cleared.
                            if (cancelRequested)
                            {
                                Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(SubmitCacheRemoveIndvOneTouchKeys)}(): Cancelled");
                                break;
                            }

                            // Maps key id to its result so device error entries can be matched
                            // back to individual keys; a key id repeated within one batch would
                            // make Add throw and fail the whole batch.
                            var tempDictionary = new Dictionary<int, OperationResultDescription>(delOneTouchKeyAtaTime);
                            batchResults.Clear();
                            var itemsToSubmit = new List<IndvOneTouchKeyValue>(delOneTouchKeyAtaTime);
                            // Each pass takes at most delOneTouchKeyAtaTime keys out of the
                            // cached list, so the while loop ends once the list is drained; for
                            // example 25 keys with a batch size of 10 go out as 10, 10 and 5.
                            MoveFromListToListItemsWithLock(pair.Value, itemsToSubmit, delOneTouchKeyAtaTime);

                            List<int> ids = new List<int>();
                            foreach (var item in itemsToSubmit)
                            {
                                // Every key is recorded as OK before the device call and is only
                                // downgraded afterwards, so a key the device does not name in its
                                // error list stays OK.
                                var taskResult = new OperationResultDescription(item.Id, item.DisplayName, OperationResult.OK, string.Empty);
                                result.Results.Add(taskResult);
                                tempDictionary.Add(item.Id, taskResult);
                                batchResults.Add(taskResult);
                                ids.Add(item.Id);
                            }

                            // The token from CheckAndGetToken is overwritten on the next line by
                            // token, so the call matters here only for its own
                            // checks and side effects; removing it changes behaviour even though
                            // its return value is discarded.
                            oneTouchService.UserToken = this.Login(LoginService.ONE_TOUCH_KEY);
                            oneTouchService.UserToken = token;
                            var deleteResponse = oneTouchService.delete_individual_address_one_touch_key(ids.ToArray(), pair.Key);
                            Logger.LogInformation($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(SubmitCacheRemoveIndvOneTouchKeys)}(): " +
                                               "res.result = {0}", deleteResponse.result);

                            // On ERR_BUSY the keys get DeviceBusy, and on any other failing code
                            // they get Internal.
                            if (deleteResponse.result != RESULT_CODE_TYPE.OK)
                            {
                                string message;
                                OperationStatusInfo statusInfo;
                                if (deleteResponse.result == RESULT_CODE_TYPE.ERR_BUSY)
                                {
                                    message = "System is busy";
                                    statusInfo = OperationStatusInfo.DeviceBusy;
                                }
                                else
                                {
                                    message = "Internal error";
                                    statusInfo = OperationStatusInfo.Internal;
                                }

                                Exception exception = new IndvAddressBookControllerException(message, statusInfo);
                                // When the device lists failing ids, only those keys are marked
                                // and the loop goes on to the next batch; with no list the
                                // exception is thrown, which ends this pair's loop and marks the
                                // whole current batch in the catch below.
                                if (deleteResponse.error_information != null && deleteResponse.error_information.Length > 0)
                                {
                                    foreach (var error in deleteResponse.error_information)
                                    {
                                        OperationResultDescription operationResult;
                                        if (tempDictionary.TryGetValue(error.information.id, out operationResult))
                                        {
                                            operationResult.SetException(exception);
                                        }
                                    }
                                }
                                else
                                {
                                    throw exception;
                                }
                            }
                        }
                    }
                    catch (Exception e)
                    {
                        Logger.LogError(e, $"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(SubmitCacheRemoveIndvOneTouchKeys)}(): " +
                                        $"Exception caught:");
                        // The inner catch keeps one failing pair from stopping the others, and any
                        // keys left in that pair's queue are dropped by the Clear below without a
                        // result.
                        Exception exception = ConvertException(e);
                        // This marks only the results of the batch that was being submitted when
                        // the exception occurred.
                        foreach (var operationResult in batchResults)
                        {
                            operationResult.SetException(exception);
                        }
                    }
                }

                // Listeners receive one group result covering every pair and batch, and the queue
                // is emptied only after they have been notified.
                OnDataChangedEvent(result);
                oneTouchGetListDestIndexWise.Clear();
            }
            catch (Exception e)
            {
                Logger.LogError(e, $"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(SubmitCacheRemoveIndvOneTouchKeys)}(): Exception caught:");
                // Only failures outside the per-pair handling reach here, such as creating the
                // group result or raising the event, and the queue is then not cleared.
                throw ConvertException(e);
            }
        }

        /// <summary>
        /// Reads every one-touch key of one individual through a device enumeration and caches the
        /// entries in oneTouchIndexWiseDestinations and oneTouchKeyGetList. If the same individual is read twice,
        /// oneTouchIndexWiseDestinations.Add throws for the duplicate id.
        /// </summary>
        protected void ReadAllIndvOneTouchKeysFromDevice(OperationResultDelegate callback, int indvID)
        {
            Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.ReadAllOneTouchKeysFromDevice(): Started");
            // Clearing the flag here means a cancel issued before this call has no effect on this
            // read.
            cancelRequested = false;
            try
            {
                // Starts empty so that an individual with no entries, or a read cancelled before
                // the first page, caches nothing.
                ONE_TOUCH_KEY_ENTRY[] tempEntries = new ONE_TOUCH_KEY_ENTRY[0];

                // The login result is not used directly; the service is given the token field
                // right after it.
                this.Login(LoginService.ONE_TOUCH_KEY);
                oneTouchService.UserToken = token;

                var enumerationRequest = new create_individual_address_one_touch_key_enumerationRequest();
                // The enumeration is created for up to MaxOneTouchKeys entries of this individual,
                // and the same enumeration handle is used by every page request and by the destroy
                // call.
                enumerationRequest.number = kmAddressBookMod.MaxOneTouchKeys;
                enumerationRequest.individual_id = indvID;
                var enumerationResponse = oneTouchService.create_individual_address_one_touch_key_enumeration(enumerationRequest);
                Logger.LogInformation($"{nameof(IndvAddressBookBRAVALIAController)}.ReadAllOneTouchKeysFromDevice(): " +
                                   $"enumerationResponse.result = {enumerationResponse.result}");

                if (enumerationResponse.result != RESULT_CODE_TYPE.OK)
                {
                    throw new IndvAddressBookControllerException("ab_internal", OperationStatusInfo.Internal);
                }

                List<ONE_TOUCH_KEY_ENTRY> collectedEntriesResult = new List<ONE_TOUCH_KEY_ENTRY>();
                while (true)
                {
                    if (cancelRequested)
                    {
                        break;
                    }

                    var getListRequest = new get_individual_address_one_touch_key_listRequest();
                    getListRequest.enumeration = enumerationResponse.enumeration;
                    var getListResponse = oneTouchService.get_individual_address_one_touch_key_list(getListRequest);
                    Logger.LogInformation($"{nameof(IndvAddressBookBRAVALIAController)}.ReadAllOneTouchKeysFromDevice(): " +
                                       $"getListResponse.result = {getListResponse.result}");

                    // A locked file is retried after sleeping waitForAWhileConst, with no retry
                    // limit, so a file that stays locked keeps this loop running until a cancel.
                    if (getListResponse.result == RESULT_CODE_TYPE.ERR_FILE_LOCKED)
                    {
                        Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.ReadAllOneTouchKeysFromDevice(): Go to sleep for a while");
                        Thread.Sleep(waitForAWhileConst);
                        continue;
                    }

                    // ERR_NO_DATA is accepted alongside OK because it still may carry a final page
                    // and marks the end of the list.
                    if (getListResponse.result != RESULT_CODE_TYPE.OK && getListResponse.result != RESULT_CODE_TYPE.ERR_NO_DATA)
                    {
                        throw new IndvAddressBookControllerException("ab_internal", OperationStatusInfo.Internal);
                    }

                    if (getListResponse.information != null)
                    {
                        collectedEntriesResult.AddRange(getListResponse.information);
                        // Rebuilt after each page so that tempEntries always holds everything
                        // collected so far, including the partial set when a cancel breaks the
                        // loop.
                        tempEntries = collectedEntriesResult.ToArray();

                        // The callback receives one Loading group per page, holding only that
                        // page's entries converted for this individual.
                        if (callback != null)
                        {
                            var taskResult = new GroupOperationResultDescription(OperationType.Loading);
                            foreach (var entry in getListResponse.information)
                            {
                                var operationResult1 = new OperationResultDescription(GetOneTouchKeyRecordFromEntry(entry, indvID),
                                                                                      OperationResult.PersonalAddress);
                                taskResult.Results.Add(operationResult1);
                            }
                            callback(this, taskResult);
                        }
                    }

                    if (getListResponse.result == RESULT_CODE_TYPE.ERR_NO_DATA)
                    {
                        break;
                    }
                }
                // Individuals with no keys get no oneTouchIndexWiseDestinations entry; readers below treat a
                // missing id as "no keys".
                if (tempEntries != null && tempEntries.Length > 0)
                {
                    oneTouchIndexWiseDestinations.Add(indvID, tempEntries);
                    oneTouchKeyGetList.AddRange(tempEntries);
                }

                // The enumeration is destroyed only after the entries are cached, so a failed
                // destroy throws while the cache already holds this individual's keys.
                var destroyEnumerationRequest = new destroy_individual_address_one_touch_key_enumerationRequest();
                destroyEnumerationRequest.enumeration = enumerationResponse.enumeration;
                var destroyEnumerationResponse = oneTouchService.destroy_individual_address_one_touch_key_enumeration(destroyEnumerationRequest);
                Logger.LogInformation($"{nameof(IndvAddressBookBRAVALIAController)}.ReadAllOneTouchKeysFromDevice(): " +
                                   $"destroyEnumerationResponse.result = {destroyEnumerationResponse.result}");
                if (destroyEnumerationResponse.result != RESULT_CODE_TYPE.OK)
                {
                    throw new IndvAddressBookControllerException("ab_internal", OperationStatusInfo.Internal);
                }

                Logger.LogInformation($"{nameof(IndvAddressBookBRAVALIAController)}.ReadAllOneTouchKeysFromDevice(): " +
                                   $"GetIndvOneTouchKeysCount = {collectedEntriesResult.Count}");
            }
            catch (Exception e)
            {
                Logger.LogError(e, $"{nameof(IndvAddressBookBRAVALIAController)}.ReadAllOneTouchKeysFromDevice(): Exception caught:");
                // All failures, including the ab_internal ones thrown above, go through
                // ConvertException before reaching the caller.
                throw ConvertException(e);
            }
        }

        /// <summary>
        ///  Get the OneTouchKey record by a specified index in the OneTouchKey array
        /// </summary>
        /// <param name="index"> Index </param>
        /// <returns>Retrieved record</returns>
        public IndvOneTouchKeyValue GetOneTouchKeyRecordByIndex(int index, int indvID)
        {
            Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.GetOneTouchKeyByIndex(): Started");
            Logger.LogInformation($"{nameof(IndvAddressBookBRAVALIAController)}.GetOneTouchKeyByIndex(): " + "index = {0}", index);
            try
            {
                // A negative index passes this check and makes the array access throw, which is
                // then converted by the catch.
                if (oneTouchIndexWiseDestinations.ContainsKey(indvID) && oneTouchIndexWiseDestinations[indvID].Length > index)
                {
                    var result = oneTouchIndexWiseDestinations[indvID][index];
                    return GetOneTouchKeyRecordFromEntry(result, indvID);
                }
                // Null stands for both an individual with no cached keys and an index beyond that
                // individual's keys.
                return null;
            }
            catch (Exception e)
            {
                Logger.LogError(e, $"{nameof(IndvAddressBookBRAVALIAController)}.GetOneTouchKeyByIndex(): Exception caught:");
                throw ConvertException(e);
            }
        }

        private ONE_TOUCH_KEY_ENTRY GetOneTouchKeyEntryFromValue(IndvOneTouchKeyValue oneTouchKey)
        {
            Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetOneTouchKeyEntryFromValue)}(): Started");
            var result = new ONE_TOUCH_KEY_ENTRY();
            result.address = new ONE_TOUCH_KEY_ADDRESS_ENTRY();
            int indvId = oneTouchKey.IndvID;
            int addressId = oneTouchKey.AddressId;

            // Checks run in this order, so a key with a bad address id is rejected as internal
            // before any fax or IFax support check.
            if (oneTouchKey.AddressId <= 0)
            {
                Logger.LogWarning($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetOneTouchKeyEntryFromValue)}(): " +
                               $"Incorrect address id (oneTouchKey.AddressId <= 0)");
                throw new IndvAddressBookControllerException("ab_internal", OperationStatusInfo.Internal);
            }

            if (!isFaxSupported && oneTouchKey.AddressType == OneTouchAddressType.Fax)
            {
                Logger.LogWarning($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetOneTouchKeyEntryFromValue)}(): " +
                               $"destination device does not support Fax");
                throw new IndvAddressBookControllerException("faxNotSupported", OperationStatusInfo.FaxNotSupported);
            }
            if (!isIFaxSupported && oneTouchKey.AddressType == OneTouchAddressType.IFax)
            {
                Logger.LogWarning($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetOneTouchKeyEntryFromValue)}(): " +
                               $"destination device does not support IFax");
                throw new IndvAddressBookControllerException("iFaxNotSupported", OperationStatusInfo.IFaxNotSupported);
            }

            // The device address id is derived from both the individual id and the local address
            // id through ConvertID, the counterpart of ConvertIDToLocal used when reading.
            result.address.address_id = ConvertID(indvId, addressId);

            // With the Specified flag false the SOAP serializer leaves the address type out of the
            // request, which is how a None type is sent.
            result.address.address_typeSpecified = false;
            if (oneTouchKey.AddressType != OneTouchAddressType.None)
            {
                result.address.address_type = ConvertOneTouchAddressType(oneTouchKey.AddressType);
                result.address.address_typeSpecified = true;
            }

            // The key id is always sent, since idSpecified is set unconditionally.
            result.idSpecified = true;
            result.id = oneTouchKey.Id;
            result.name = oneTouchKey.DisplayName;
            return result;
        }

        private IndvOneTouchKeyValue GetOneTouchKeyRecordFromEntry(ONE_TOUCH_KEY_ENTRY entry, int indvID)
        {
            Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.GetOneTouchKeyValueFromEntry(): Started");
            var result = new IndvOneTouchKeyValue();
            result.IndvID = indvID;
            result.Id = entry.id;
            // A missing name becomes an empty string, so DisplayName is never null on returned
            // records.
            result.DisplayName = entry.name ?? string.Empty;
            if (entry.address.address_typeSpecified)
            {
                result.AddressType = ConvertADDRESS_TYPE(entry.address.address_type);
            }
            else
            {
                // An entry sent without an address type maps to None, the same case
                // GetOneTouchKeyEntryFromValue sends without a type.
                result.AddressType = OneTouchAddressType.None;
            }

            result.AddressId = ConvertIDToLocal(indvID, entry);
            return result;
        }

        private OneTouchAddressType ConvertADDRESS_TYPE(ADDRESS_TYPE value)
        {
            switch (value)
            {
                case ADDRESS_TYPE.ADDRESS_EMAIL:
                    return OneTouchAddressType.Email;
                case ADDRESS_TYPE.ADDRESS_FAX:
                    return OneTouchAddressType.Fax;
                case ADDRESS_TYPE.ADDRESS_FTP:
                    return OneTouchAddressType.Ftp;
                case ADDRESS_TYPE.ADDRESS_IFAX:
                    return OneTouchAddressType.IFax;
                // Any value other than the four listed, including ADDRESS_SMB, maps to Smb.
                default:
                    return OneTouchAddressType.Smb;
            }
        }

        private ADDRESS_TYPE ConvertOneTouchAddressType(OneTouchAddressType address_type)
        {
            switch (address_type)
            {
                case OneTouchAddressType.Ftp:
                    return ADDRESS_TYPE.ADDRESS_FTP;
                case OneTouchAddressType.Fax:
                    return ADDRESS_TYPE.ADDRESS_FAX;
                case OneTouchAddressType.Email:
                    return ADDRESS_TYPE.ADDRESS_EMAIL;
                case OneTouchAddressType.IFax:
                    return ADDRESS_TYPE.ADDRESS_IFAX;
                // Smb and any other value, including None, map to ADDRESS_SMB;
                // GetOneTouchKeyEntryFromValue only calls this for types other than None.
                default:
                    return ADDRESS_TYPE.ADDRESS_SMB;
            }
        }

        /// <summary>
        /// returns numbers, that are not used bye another OneTouch Keys
        /// </summary>
        /// <returns></returns>
        public Dictionary<int, List<int>> GetUnusedNumbersForOneTouchKey()
        {
            int indvAddress = kmAddressBookMod.MaxIndivAddress;
            int maxKeys = kmAddressBookMod.MaxOneTouchKeys;
            var result = new Dictionary<int, List<int>>();
            // Individual ids are taken as 1 through MaxIndivAddress, and key numbers as 1 through
            // MaxOneTouchKeys.
            for (int index = 1; index <= indvAddress; index++)
            {
                var list = new List<int>(maxKeys);
                for (int i = 1; i <= maxKeys; i++)
                {
                    list.Add(i);
                }
                // Only cached individuals lose numbers; for example with MaxOneTouchKeys 5 and
                // cached key ids 2 and 4, the list is 1, 3, 5, while an uncached individual gets 1
                // to 5.
                if (oneTouchIndexWiseDestinations.ContainsKey(index) && oneTouchIndexWiseDestinations[index] != null)
                {
                    foreach (ONE_TOUCH_KEY_ENTRY key in oneTouchIndexWiseDestinations[index])
                    {
                        // List.Remove does nothing for an id outside the range, so such keys leave
                        // the list unchanged.
                        list.Remove(key.id);
                    }
                }
                result.Add(index, list);
            }
            return result;
        }

        /// <summary>
        /// Says if record with current OneTouchKey exist
        /// </summary>
        /// <param name="oneTouchKey"></param>
        /// <returns></returns>
        public bool IsAlreadyExistOneTouchKey(IndvOneTouchKeyValue oneTouchKey)
        {
            // Building the entry runs the same checks as submitting it, so an invalid address id
            // or an unsupported Fax or IFax type throws here instead of returning false.
            var entry = GetOneTouchKeyEntryFromValue(oneTouchKey);
            if (oneTouchIndexWiseDestinations.ContainsKey(oneTouchKey.IndvID))
            {
                foreach (ONE_TOUCH_KEY_ENTRY addr in oneTouchIndexWiseDestinations[oneTouchKey.IndvID])
                {
                    // A match is by address type and converted address id, not by key id, so two
                    // keys pointing at the same address count as a duplicate.
                    if (addr.address.address_type == entry.address.address_type && addr.address.address_id == entry.address.address_id)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Obtains list of users. 
        /// </summary>
        public UsersListValue GetUserList()
        {
            Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetUserList)}(): Started");
            var tempResultList = new List<USER_INFORMATION_ENTRY>();
            bool canceled = false;

            try
            {
                // Initialization runs inside the try, so its failures are also mapped by the catch
                // below and are still followed by LogoutUser.
                InitInternal();
                var result = new UsersListValue();
                if (canceled)
                {
                    return null;
                }

                Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetUserList)}(): Get enumerationRequest");
                var enumerationRequest = new create_user_information_enumerationRequest();
                // The enumeration is created for up to MaxSpecifiedUsers entries.
                enumerationRequest.number = kmAddressBookMod.MaxSpecifiedUsers;
                var enumerationResponse = userListService.create_user_information_enumeration(enumerationRequest);
                if (enumerationResponse.result != UserListResultCode.OK)
                {
                    Logger.LogError($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetUserList)}(): "+
                                 $"enumerationResponse.result = {enumerationResponse.result}");
                    throw new UserOperatorException(OperationStatusInfo.NoConnectionInternal);
                }

                Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetUserList)}(): Get getListResponse");
                while (true)
                {
                    if (canceled)
                    {
                        return null;
                    }
                    var getListRequest = new get_user_information_listRequest();
                    getListRequest.enumeration = enumerationResponse.enumeration;
                    var getListResponse = userListService.get_user_information_list(getListRequest);
                    // Unlike the one-touch key read, a locked file is retried at once with no
                    // sleep and no limit.
                    if (getListResponse.result == UserListResultCode.ERR_FILE_LOCKED)
                    {
                        continue;
                    }
                    if (getListResponse.result != UserListResultCode.OK && getListResponse.result != UserListResultCode.ERR_NO_DATA)
                    {
                        Logger.LogError($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetUserList)}(): " +
                                     $"getListResponse.result = {getListResponse.result}");
                        throw new UserOperatorException(OperationStatusInfo.NoConnectionInternal);
                    }
                    if (canceled)
                    {
                        return null;
                    }
                    // Users are collected in tempResultList while the returned result is built
                    // from the same page through ConvertToUsersValue.
                    tempResultList.AddRange(getListResponse.user_information);
                    if (tempResultList != null)
                    {
                        foreach (USER_INFORMATION_ENTRY userEntry in getListResponse.user_information)
                        {
                            UsersValue value = ConvertToUsersValue(userEntry);
                            result.AddUser(value);
                            if (canceled)
                            {
                                break;
                            }
                        }
                    }

                    // ERR_NO_DATA is the end marker; its page is added before the loop stops.
                    if (getListResponse.result == UserListResultCode.ERR_NO_DATA)
                    {
                        break;
                    }
                }

                Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetUserList)}(): List was gotten. Try to destroy enumeration");
                // Failing to destroy the enumeration is only logged, so a list that was read
                // completely is still returned.
                try
                {
                    var destroyEnumerationRequest = new destroy_user_information_enumerationRequest();
                    destroyEnumerationRequest.enumeration = enumerationResponse.enumeration;
                    userListService.destroy_user_information_enumeration(destroyEnumerationRequest);
                }
                catch (Exception ex)
                {
                    Logger.LogError(ex, $"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetUserList)}(): Exceprion caught:");
                }
                Logger.LogDebug($"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetUserList)}(): Finished");
                return result;
            }
            catch (Exception e)
            {
                Logger.LogError(e, $"{nameof(IndvAddressBookBRAVALIAController)}.{nameof(GetUserList)}(): Exception caught:");
                // Exceptions of type UserControllerException pass through unchanged, and any other
                // failure is reported as NoConnectionInternal.
                if (e is UserControllerException)
                {
                    throw e;
                }
                throw new UserOperatorException(OperationStatusInfo.NoConnectionInternal);
            }
            finally
            {
                // Runs on every exit, including the early returns and the thrown exceptions.
                LogoutUser();
            }
        }

    }
}
