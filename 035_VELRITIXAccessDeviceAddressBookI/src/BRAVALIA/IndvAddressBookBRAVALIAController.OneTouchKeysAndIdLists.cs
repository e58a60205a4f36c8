/*
 * Holds one-touch key add, edit and removal requests per resident in memory, projects each
 * resident's key count from those queues, and sends the queued adds and edits to the device's
 * one-touch service in batches. Adds go to oneTouchGetListDest, edits to oneTouchGetListDestFail
 * and removals to oneTouchGetListDestIndexWise, which is grouped by resident; the cached device
 * key list comes from oneTouchIndexWiseDestinations. Callers queue changes through the record
 * methods and then call SubmitOneTouchKeys, which clears cancelRequested and drains the queues in
 * add, edit, remove order. Each service call first calls SetUserToken and copies the token field
 * onto the service. Outcomes reach listeners as GroupOperationResultDescription objects through
 * OnDataChangedEvent. The ID and record helpers at the end read a count and then fetch each record
 * by index.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.RESULT_CODE_TYPE;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA;

public partial class IndvAddressBookBRAVALIAController : IAddressBookIndividualController
{
    /// <summary>
    /// Asks the device directly for a resident's key count, without the queues. The result is a
    /// number only when the call returns result code _0 and sets countSpecified. Any other answer,
    /// and any exception, gives -1, so callers must treat -1 as "unknown" and not as a count.
    /// </summary>
    public int GetIndvOneTouchKeysCountFromDevice(int indvId)
    {
        Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvOneTouchKeysCountFromDevice(): Started");
        try
        {
            // The service needs a fresh login token before each request, so SetUserToken runs
            // first and its token field is copied onto oneTouchService.
            SetUserToken(UserTokenKind.Default);
            oneTouchService.UserToken = token;
            get_individual_address_one_touch_key_countRequest req = new get_individual_address_one_touch_key_countRequest();
            req.individual_id = indvId;
            get_individual_address_one_touch_key_countResponse res = oneTouchService.get_individual_address_one_touch_key_count(req);
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvOneTouchKeysCountFromDevice(): oneTouchService result = {0}, isCountSpecified = {1}", res.result, res.countSpecified);
            // If countSpecified is false, count holds no meaningful value even on success, so both
            // conditions are needed before it is returned.
            if (res.result == RESULT_CODE_TYPE._0 && res.countSpecified)
            {
                return res.count;
            }
            else
            {
                Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvOneTouchKeysCountFromDevice(): count = -1");
                return -1;
            }
        }
        catch (Exception ex)
        {
            Logger.LogError("IndvAddressBookBRAVALIAController.GetIndvOneTouchKeysCountFromDevice(): Exception caught:", ex);
            return -1;
        }
    }

    /// <summary>
    /// Projects the key count for a resident after the queued changes are sent, using the cached
    /// device list in oneTouchIndexWiseDestinations plus the pending queues.
    /// </summary>
    public int GetIndvOneTouchKeysCount(int indvID)
    {
        // A resident with no entry in the device cache counts as having zero keys, not as an
        // error.
        int fromDevice = 0;
        if (oneTouchIndexWiseDestinations.ContainsKey(indvID))
            fromDevice = oneTouchIndexWiseDestinations[indvID].Length;
        // Only the queued adds and the queued key removals of this resident are counted.
        int count = fromDevice + oneTouchGetListDest.Count(k => k.IndvID == indvID) - (oneTouchGetListDestIndexWise.ContainsKey(indvID) ? oneTouchGetListDestIndexWise[indvID].Count : 0);
        Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvOneTouchKeyCount(): Started");
        Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvOneTouchKeyCount(): this.IndvoneTouchKeys.Length = {0}, cacheAddGroups.Count = {1}, this.cacheRemoveOneTouchKeys.Count = {2}, GetIndvOneTouchKeysCount() = {3}", fromDevice, oneTouchGetListDest.Count, oneTouchGetListDestIndexWise.Count, count);
        return count;
    }

    /// <summary>
    /// Runs the three queue submissions in a fixed order, so edits and removals are sent only after
    /// every queued add has been processed. If a submission rethrows from its outer catch, the
    /// later submissions do not run for this call.
    /// </summary>
    public void SubmitOneTouchKeys()
    {
        Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitOneTouchKeys(): Started");
        // cancelRequested is cleared here so that a cancel from an earlier run does not stop this
        // one; the batch loops check it between batches.
        cancelRequested = false;
        SubmitCacheAddIndvOneTouchKeys();
        SubmitCacheEditIndvOneTouchKeys();
        SubmitCacheRemoveIndvOneTouchKeys();
        Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitOneTouchKeys(): Finished");
    }

    /// <summary>
    /// Logs in against the individual address book service and returns the token field. The callers
    /// in this file ignore the return value and read this.token right after the call.
    /// </summary>
    private USERTOKEN_ENTRY SetUserToken(IndvAddressBookBRAVALIAController.UserTokenKind tokenKind)
    {
        this.Login(LoginService.INDIVIDUAL_ADDRESS_BOOK);
        return this.token;
    }

    /// <summary>
    /// Checks the projected count before queueing. For example, with 8 keys in the cache, 2 queued
    /// adds, 1 queued removal and MaxOneTouchKeys of 10, the projection is 9, so the key is queued;
    /// the next add then sees 10 and is rejected. A rejected key is not queued and produces an
    /// error event at once, but the method still returns its Id, so the return value alone does not
    /// show success.
    /// </summary>
    public int AddIndvOneTouchKeyRecord(IndvOneTouchKeyValue oneTouchKey)
    {
        Logger.LogDebug("IndvAddressBookBRAVALIAController.AddIndvOneTouchKeyRecord(): Started");
        // The projection counts queued adds and removals but not edits, because an edit does not
        // change how many keys a resident has.
        int count = GetIndvOneTouchKeysCount(oneTouchKey.IndvID);
        if (count >= kmAddressBookMod.MaxOneTouchKeys)
        {
            Logger.LogInformation("IndvAddressBookBRAVALIAController.AddIndvOneTouchKeyRecord(): GetIndvOneTouchKeysCount() >= _model.MaxOneTouchKeys");
            var description = new GroupOperationResultDescription(OperationType.AddIndvOneTouchKey);
            var result = new OperationResultDescription(oneTouchKey.OldId, oneTouchKey.DisplayName, OperationResult.Error, string.Format("AbMaxOneTouchKeyReach", kmAddressBookMod.MaxOneTouchKeys));
            description.Results.Add(result);
            var exception = new IndvAddressBookControllerException($"The maximum number of {kmAddressBookMod.MaxOneTouchKeys} keys has been reached.", OperationStatusInfo.ERROR_MAXIMUM_KEYS_REACHED);
            result.SetException(exception);
            OnDataChangedEvent(description);
            return oneTouchKey.Id;
        }
        // The queue is locked while it is changed, matching the locks that the other record
        // methods take on their own queues.
        lock (oneTouchGetListDest)
        {
            oneTouchGetListDest.Add(oneTouchKey);
        }
        Logger.LogDebug("IndvAddressBookBRAVALIAController.AddOneTouchKeyRecord(): Finished");
        return oneTouchKey.Id;
    }

    /// <summary>
    /// Groups the queued adds by resident and sends each resident's keys in batches of at most
    /// addOneTouchKeyAtaTimeCount. Each batch gets its own result description, and each batch
    /// raises its own event. A key that fails conversion gets an event of its own and is left out
    /// of the batch. When the service reports per-key errors, only the listed keys are marked. A
    /// whole-batch failure marks every key in the batch.
    /// </summary>
    private void SubmitCacheAddIndvOneTouchKeys()
    {
        Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvOneTouchKeys (0) was invoked");
        try
        {
            // Grouping is done on a local dictionary whose lists are later drained by
            // MoveFromListToListItemsWithLock, so the shared queue itself is not changed until the
            // final Clear.
            Dictionary<int, List<IndvOneTouchKeyValue>> keysByResident = new Dictionary<int, List<IndvOneTouchKeyValue>>();
            foreach (IndvOneTouchKeyValue key in oneTouchGetListDest)
            {
                if (!keysByResident.ContainsKey(key.IndvID))
                {
                    keysByResident.Add(key.IndvID, new List<IndvOneTouchKeyValue>());
                    keysByResident[key.IndvID].Add(key);
                }
                else
                {
                    keysByResident[key.IndvID].Add(key);
                }
            }
            foreach (var groupKvPair in keysByResident)
            {
                // This limit baseline is read once per resident, from the device cache only. It
                // ignores queued removals and is not raised as keys from this loop are sent.
                int currentOneTouchKeyCount = oneTouchIndexWiseDestinations != null && oneTouchIndexWiseDestinations.ContainsKey(groupKvPair.Key) ? oneTouchIndexWiseDestinations[groupKvPair.Key].Length : 0;
                while (groupKvPair.Value.Count > 0)
                {
                    var description = new GroupOperationResultDescription(OperationType.AddIndvOneTouchKey);
                    try
                    {
                        // On cancel, the break leaves only this resident's loop. Every later
                        // resident also breaks at once, and the queue is still cleared at the end,
                        // so unsent adds are dropped without result events.
                        if (cancelRequested)
                        {
                            Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvOneTouchKeys(): Cancelled");
                            break;
                        }
                        // Both the result map and the batch list are pre-sized to addOneTouchKeyAtaTimeCount, the batch
                        // size used for each service call.
                        Dictionary<int, OperationResultDescription> resultsByKeyId = new Dictionary<int, OperationResultDescription>(addOneTouchKeyAtaTimeCount);
                        // When the cached count is already at the limit, every key still waiting
                        // for this resident gets a max-keys error in a single event. The list is
                        // then cleared, so the while loop ends after the continue.
                        if (kmAddressBookMod.MaxOneTouchKeys <= currentOneTouchKeyCount)
                        {
                            //这个地方没有跳出，而是对所有的操作都执行输出错误操作及清除
                            Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvOneTouchKeys(): model.MaxOneTouchKeys = currentOneTouchKeyCount");
                            foreach (IndvOneTouchKeyValue oneTouchKey in groupKvPair.Value)
                            {
                                var result = new OperationResultDescription(oneTouchKey.OldId, oneTouchKey.DisplayName, OperationResult.Error);
                                var exception = new IndvAddressBookControllerException($"The maximum number of {kmAddressBookMod.MaxOneTouchKeys} keys has been reached.", OperationStatusInfo.ERROR_MAXIMUM_KEYS_REACHED);
                                result.SetException(exception);
                                description.Results.Add(result);
                            }
                            OnDataChangedEvent(description);
                            groupKvPair.Value.Clear();
                            continue;
                        }
                        List<IndvOneTouchKeyValue> batch = new List<IndvOneTouchKeyValue>(addOneTouchKeyAtaTimeCount);
                        // Takes up to addOneTouchKeyAtaTimeCount items off the front of this
                        // resident's list, which makes the while loop advance. For example, 25
                        // keys with a batch size of 10 give batches of 10, 10 and 5.
                        MoveFromListToListItemsWithLock(groupKvPair.Value, batch, addOneTouchKeyAtaTimeCount);
                        //添加的时候需要一个插槽容器，这是ID等信息
                        List<ONE_TOUCH_KEY_ENTRY> list = new List<ONE_TOUCH_KEY_ENTRY>();
                        foreach (IndvOneTouchKeyValue oneTouchKey2 in batch)
                        {
                            ONE_TOUCH_KEY_ENTRY ONE_TOUCH_KEY_ENTRY;
                            OperationResultDescription operationResultDescription;
                            try
                            {
                                // A conversion failure affects only this key. It is reported with
                                // its SubmittedId rather than Id, and it never enters list or
                                // resultsByKeyId, so it is not sent.
                                ONE_TOUCH_KEY_ENTRY = GetOneTouchKeyEntryFromValue(oneTouchKey2);
                            }
                            catch (Exception conversionException)
                            {
                                Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvOneTouchKeys(): Exception caught:", conversionException);
                                OperationResultDescription failedKeyResult = new OperationResultDescription(oneTouchKey2.SubmittedId, oneTouchKey2.DisplayName, OperationResult.Error, "");
                                failedKeyResult.SetException(conversionException);
                                GroupOperationResultDescription failedKeyDescription = new GroupOperationResultDescription(OperationType.AddIndvOneTouchKey, failedKeyResult);
                                OnDataChangedEvent(failedKeyDescription);
                                continue;
                            }
                            list.Add(ONE_TOUCH_KEY_ENTRY);
                            operationResultDescription = new OperationResultDescription(oneTouchKey2.Id, oneTouchKey2.DisplayName, OperationResult.OK, "");
                            description.Results.Add(operationResultDescription);
                            // Results are keyed by the key's Id so that per-key error entries from
                            // the service can be matched back. Two keys in one batch with the same
                            // Id make Add throw, and the batch catch below then marks every result
                            // in the description as failed.
                            resultsByKeyId.Add(oneTouchKey2.Id, operationResultDescription);
                        }
                        // The entries are added to oneTouchGetListValid before the service call, so they are there
                        // even if the call fails.
                        lock (oneTouchGetListValid)
                        {
                            oneTouchGetListValid.AddRange(list);
                        }
                        // The token is fetched again for every batch, not once per resident.
                        SetUserToken(IndvAddressBookBRAVALIAController.UserTokenKind.Default);
                        oneTouchService.UserToken = token;
                        //调用服务
                        add_individual_address_one_touch_keyResponse add_individual_address_one_touch_keyResponse = oneTouchService.add_individual_address_one_touch_key(list.ToArray(), groupKvPair.Key);
                        Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvOneTouchKeys(): res.result = {0}", add_individual_address_one_touch_keyResponse.result);
                        // Any result other than _0 is a failure. _9 maps to "system busy" and
                        // every other code maps to an internal error for the batch-level
                        // exception.
                        if (add_individual_address_one_touch_keyResponse.result != RESULT_CODE_TYPE._0)
                        {
                            string batchErrorText;
                            OperationStatusInfo batchStatusInfo;
                            if (add_individual_address_one_touch_keyResponse.result == RESULT_CODE_TYPE._9)
                            {
                                batchErrorText = "System is busy";
                                batchStatusInfo = OperationStatusInfo.ERROR_SYSTEM_IS_BUSY;
                            }
                            else
                            {
                                batchErrorText = "Internal error";
                                batchStatusInfo = OperationStatusInfo.ERROR_INTERNAL_FW_ERROR;
                            }
                            Exception batchException = new IndvAddressBookControllerException(batchErrorText, batchStatusInfo);
                            // If the service lists per-key errors, only the matching results are
                            // changed and the rest of the batch stays OK. Entries whose id matches
                            // no key in this batch are skipped.
                            if (add_individual_address_one_touch_keyResponse.error_information != null && add_individual_address_one_touch_keyResponse.error_information.Length != 0)
                            {
                                ONE_TOUCH_KEY_ERROR_INFORMATION_ENTRY[] error_information = add_individual_address_one_touch_keyResponse.error_information;
                                foreach (ONE_TOUCH_KEY_ERROR_INFORMATION_ENTRY ONE_TOUCH_KEY_ERROR_INFORMATION_ENTRY in error_information)
                                {
                                    if (resultsByKeyId.TryGetValue(ONE_TOUCH_KEY_ERROR_INFORMATION_ENTRY.information.id, out var keyResult))
                                    {
                                        string keyErrorText;
                                        OperationStatusInfo keyStatusInfo;
                                        switch (ONE_TOUCH_KEY_ERROR_INFORMATION_ENTRY.result)
                                        {
                                            // Each per-key code gets its own message and status:
                                            // _10 means the key limit, _7 means the key number is
                                            // already in use, _9 means busy, and any other code is
                                            // an internal error.
                                            case RESULT_CODE_TYPE._10:
                                                keyErrorText = $"The maximum number of {kmAddressBookMod.MaxOneTouchKeys} One Touch Keys has been reached.";
                                                keyStatusInfo = OperationStatusInfo.ERROR_OTK_MAXIMUM_KEYS_REACHED;
                                                break;
                                            case RESULT_CODE_TYPE._7:
                                                keyErrorText = $"Error adding One Touch Key. Number {ONE_TOUCH_KEY_ERROR_INFORMATION_ENTRY.information.id} already used.";
                                                keyStatusInfo = OperationStatusInfo.ERROR_CODE_ALREADY_USED;
                                                break;
                                            case RESULT_CODE_TYPE._9:
                                                keyErrorText = "System is busy";
                                                keyStatusInfo = OperationStatusInfo.ERROR_SYSTEM_IS_BUSY;
                                                break;
                                            default:
                                                keyErrorText = "Internal error";
                                                keyStatusInfo = OperationStatusInfo.ERROR_INTERNAL_FW_ERROR;
                                                break;
                                        }
                                        keyResult.SetException(new IndvAddressBookControllerException(keyErrorText, keyStatusInfo));
                                    }
                                }
                            }
                            else
                            {
                                // With no per-key detail, the failure is thrown into the batch
                                // catch so that every key in this batch gets the converted
                                // exception.
                                throw batchException;
                            }
                        }
                        // Raised for success and for partial failure alike; listeners must check
                        // each result to tell them apart.
                        OnDataChangedEvent(description);
                    }
                    catch (Exception batchError)
                    {
                        Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvOneTouchKeys(): Exception caught:", batchError);
                        // The catch covers one batch only, so the while loop goes on with the
                        // resident's next batch after the error event.
                        Exception exception = ConvertException(batchError);
                        foreach (OperationResultDescription result in description.Results)
                        {
                            result.SetException(exception);
                        }
                        OnDataChangedEvent(description);
                    }
                }

            }
            // Runs after every resident has been processed, including after a cancel. If anything
            // before this line throws to the outer catch, the queue is left as it was.
            oneTouchGetListDest.Clear();
        }
        catch (Exception ex)
        {
            Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvOneTouchKeys(): Exception caught:", ex);
            // Errors that escape the per-batch handling are converted and rethrown, which stops
            // SubmitOneTouchKeys before the edit and remove steps.
            throw ConvertException(ex);
        }
    }

    /// <summary>
    /// Only queues the edit. No limit check is made, since an edit does not add a key, and nothing
    /// is sent until SubmitOneTouchKeys runs.
    /// </summary>
    public void EditIndvOneTouchKeyRecord(IndvOneTouchKeyValue oneTouchKey)
    {
        Logger.LogDebug("IndvAddressBookBRAVALIAController.EditIndvOneTouchKeyRecord(): Started");
        lock (oneTouchGetListDestFail)
        {
            oneTouchGetListDestFail.Add(oneTouchKey);
        }
        Logger.LogDebug("IndvAddressBookBRAVALIAController.EditIndvOneTouchKeyRecord(): Finished");
    }

    /// <summary>
    /// Sends the queued edits per resident in batches of editOneTouchKeyAtaTime. Unlike adds, all
    /// residents share one description and one event, raised after every resident is done. A
    /// conversion error here is not handled per key: it fails the current batch and ends that
    /// resident's remaining batches.
    /// </summary>
    private void SubmitCacheEditIndvOneTouchKeys()
    {
        Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvOneTouchKeys(): Started");
        try
        {
            Dictionary<int, List<IndvOneTouchKeyValue>> keysByResident = new Dictionary<int, List<IndvOneTouchKeyValue>>();
            // Because one description collects every resident's results, the catch below uses
            // batchStart to mark only the results of the batch that failed.
            GroupOperationResultDescription description = new GroupOperationResultDescription(OperationType.EditIndvOneTouchKey);
            foreach (IndvOneTouchKeyValue key in oneTouchGetListDestFail)
            {
                if (!keysByResident.ContainsKey(key.IndvID))
                {
                    keysByResident.Add(key.IndvID, new List<IndvOneTouchKeyValue>());
                    keysByResident[key.IndvID].Add(key);
                }
                else
                {
                    keysByResident[key.IndvID].Add(key);
                }
            }

            foreach (var kvPair in keysByResident)
            {
                // batchStart is the index of the first result of the current batch. It is updated
                // at the top of each loop pass, so earlier successful batches of the same resident
                // keep their OK results when a later batch fails.
                int batchStart = description.Results.Count();
                try
                {
                    while (kvPair.Value.Count > 0)
                    {
                        // For example, if 10 results are already recorded when a batch begins,
                        // batchStart is 10, and a failure in that batch marks results 10 onward.
                        batchStart = description.Results.Count();
                        if (cancelRequested)
                        {
                            Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvOneTouchKeys(): Cancelled");
                            break;
                        }
                        Dictionary<int, OperationResultDescription> resultsByKeyId = new Dictionary<int, OperationResultDescription>(editOneTouchKeyAtaTime);
                        List<IndvOneTouchKeyValue> batch = new List<IndvOneTouchKeyValue>(editOneTouchKeyAtaTime);
                        // This removes items from the resident's list, which makes the while loop
                        // end. If an exception is thrown, the items still in the list are never
                        // sent, because the catch is outside the loop.
                        MoveFromListToListItemsWithLock(kvPair.Value, batch, editOneTouchKeyAtaTime);
                        List<ONE_TOUCH_KEY_ENTRY> list = new List<ONE_TOUCH_KEY_ENTRY>();
                        foreach (IndvOneTouchKeyValue oneTouchKey in batch)
                        {
                            ONE_TOUCH_KEY_ENTRY ONE_TOUCH_KEY_ENTRY = GetOneTouchKeyEntryFromValue(oneTouchKey);
                            list.Add(ONE_TOUCH_KEY_ENTRY);
                            OperationResultDescription operationResultDescription = new OperationResultDescription(oneTouchKey.Id, oneTouchKey.DisplayName, OperationResult.OK, string.Empty);
                            description.Results.Add(operationResultDescription);
                            // Results are keyed by ConvertID of the resident and key id, so
                            // per-key error entries from the service are looked up with that
                            // derived value and not with the plain key Id.
                            resultsByKeyId.Add(ConvertID(kvPair.Key, oneTouchKey.Id), operationResultDescription);
                        }
                        SetUserToken(IndvAddressBookBRAVALIAController.UserTokenKind.Default);
                        oneTouchService.UserToken = token;
                        update_individual_address_one_touch_keyResponse update_individual_address_one_touch_keyResponse = oneTouchService.update_individual_address_one_touch_key(list.ToArray(), kvPair.Key);
                        Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvOneTouchKeys(): res.result = {0}", update_individual_address_one_touch_keyResponse.result);
                        // The batch counts as failed for any non-zero result. Busy maps to
                        // ERROR_SYSTEM_IS_BUSY and every other code to an internal error.
                        if (update_individual_address_one_touch_keyResponse.result != 0)
                        {
                            string batchErrorText;
                            OperationStatusInfo batchStatusInfo;
                            if (update_individual_address_one_touch_keyResponse.result == RESULT_CODE_TYPE._9)
                            {
                                batchErrorText = "System is busy";
                                batchStatusInfo = OperationStatusInfo.ERROR_SYSTEM_IS_BUSY;
                            }
                            else
                            {
                                batchErrorText = "Internal error";
                                batchStatusInfo = OperationStatusInfo.ERROR_INTERNAL_FW_ERROR;
                            }
                            Exception batchException = new IndvAddressBookControllerException(batchErrorText, batchStatusInfo);
                            if (update_individual_address_one_touch_keyResponse.error_information != null && update_individual_address_one_touch_keyResponse.error_information.Length != 0)
                            {
                                ONE_TOUCH_KEY_ERROR_INFORMATION_ENTRY[] error_information = update_individual_address_one_touch_keyResponse.error_information;
                                foreach (ONE_TOUCH_KEY_ERROR_INFORMATION_ENTRY ONE_TOUCH_KEY_ERROR_INFORMATION_ENTRY in error_information)
                                {
                                    if (resultsByKeyId.TryGetValue(ONE_TOUCH_KEY_ERROR_INFORMATION_ENTRY.information.id, out var keyResult))
                                    {
                                        // Every listed key gets the same batch-level exception.
                                        // The per-key result code is not examined here, unlike in
                                        // the add path.
                                        keyResult.SetException(batchException);
                                    }
                                }
                            }
                            else
                            {
                                // With no per-key detail, the throw goes to the resident-level
                                // catch, which marks every result from batchStart onward.
                                throw batchException;
                            }
                        }
                    }
                }
                catch (Exception batchError)
                {
                    Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvOneTouchKeys(): Exception caught:", batchError);
                    Exception exception = ConvertException(batchError);
                    // Skip(batchStart) leaves the results of this resident's earlier batches and
                    // of earlier residents untouched.
                    foreach (OperationResultDescription result in description.Results.Skip(batchStart))
                    {
                        result.SetException(exception);
                    }
                }
            }
            // This single event covers all residents and is raised even after a cancel or batch
            // errors. The queue is cleared afterward whether or not every edit was sent.
            OnDataChangedEvent(description);
            oneTouchGetListDestFail.Clear();
        }
        catch (Exception ex)
        {
            Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvOneTouchKeys(): Exception caught:", ex);
            throw ConvertException(ex);
        }
    }

    /// <summary>
    /// Queues a removal under the key's resident. The count projection counts each key queued for
    /// that resident.
    /// </summary>
    public void RemoveIndvOneTouchKeyRecord(IndvOneTouchKeyValue oneTouchKey)
    {
        Logger.LogDebug("IndvAddressBookBRAVALIAController.RemoveIndvOneTouchKeyRecord(): Started");
        Logger.LogInformation("IndvAddressBookBRAVALIAController.RemoveIndvOneTouchKeyRecord(): id = {0}", oneTouchKey.Id);
        // Removals are grouped by resident under a lock so that GetIndvOneTouchKeysCount can
        // subtract one resident's pending removals with a single lookup. Duplicates are not
        // filtered: queueing the same key twice lowers the projection by two.
        lock (oneTouchGetListDestIndexWise)
        {
            int key = oneTouchKey.IndvID;
            if (!oneTouchGetListDestIndexWise.ContainsKey(key))
            {
                oneTouchGetListDestIndexWise.Add(key, new List<IndvOneTouchKeyValue>());
                oneTouchGetListDestIndexWise[key].Add(oneTouchKey);
            }
            else
            {
                oneTouchGetListDestIndexWise[key].Add(oneTouchKey);
            }
        }
        Logger.LogDebug("IndvAddressBookBRAVALIAController.RemoveIndvOneTouchKeyRecord(): Finished");
    }

    /// <summary>
    /// The personal TOC record indexes used here run from 1 through the count inclusive, unlike the
    /// 0-based loops in the methods below. A count of zero returns an empty list.
    /// </summary>
    public List<int> GetContactIds()
    {
        List<int> resultIds = new List<int>();

        int personalRecordsCount = GetIndvPersonalRecordsCount();

        for (int i = 1; i <= personalRecordsCount; i++)
        {
            int id = GetPersonalTOCRecord(i).Id;
            resultIds.Add(id);
        }
        return resultIds;
    }

    /// <summary>
    /// Loads every main record through GetAllProperties and keeps only each record's IndvID, so the
    /// cost is one fetch per record.
    /// </summary>
    public List<int> GetPropertyIds()
    {
        return GetAllProperties().Select(IndvAddressValue => IndvAddressValue.IndvID).ToList();
    }

    /// <summary>
    /// Fetches each personal record for the resident with indexes from 0 to count - 1 and returns
    /// their Ids in fetch order.
    /// </summary>
    public List<int> GetContactIds(int indvId)
    {
        int count = GetIndvPersonalRecordsCountbyID(indvId);

        var personalRecords = new List<IndvPersonalAddressValue>();
        for (int i = 0; i < count; i++)
        {
            personalRecords.Add(GetIndvPersonalRecord(i, indvId));
        }
        return personalRecords.Select(personalAddress => personalAddress.Id).ToList();
    }

    /// <summary>
    /// Works the same way as GetContactIds(int) but reads the group count and the group records.
    /// </summary>
    public List<int> GetGroupIds(int indvId)
    {
        int recordsCount = GetIndvGroupRecordsCountbyID(indvId);

        var personalRecords = new List<IndvGroupAddressValue>();
        for (int i = 0; i < recordsCount; i++)
        {
            personalRecords.Add(GetIndvGroupRecord(i, indvId));
        }

        return personalRecords.Select(address => address.Id).ToList();
    }

    /// <summary>
    /// The loop bound is the projected count from GetIndvOneTouchKeysCount, which includes queued
    /// adds and removals. For example, 5 cached keys plus 1 queued add makes the loop request index
    /// 5 as well.
    /// </summary>
    public List<int> GetKeyIds(int indvId)
    {
        int recordsCount = GetIndvOneTouchKeysCount(indvId);

        var personalRecords = new List<IndvOneTouchKeyValue>();
        for (int i = 0; i < recordsCount; i++)
        {
            personalRecords.Add(GetOneTouchKeyRecordByIndex(i, indvId));
        }

        return personalRecords.Select(address => address.Id).ToList();
    }


    /// <summary>
    /// Reads the main record count and then each record by 0-based index. The result keeps device
    /// order.
    /// </summary>
    public List<IndvAddressValue> GetAllProperties()
    {
        int mainRecordsCount = GetIndvRecordsCount();

        var mainRecords = new List<IndvAddressValue>();
        for (int i = 0; i < mainRecordsCount; i++)
        {
            // The false argument is passed to every main record fetch made by this helper.
            var mainRecord = GetIndvMainRecord(i, false);
            mainRecords.Add(mainRecord);
        }
        return mainRecords;
    }

    /// <summary>
    /// Builds one list of personal records for each property, keyed by IndvID. The properties are
    /// loaded first, then each property's records are fetched by index.
    /// </summary>
    public Dictionary<int, List<IndvPersonalAddressValue>> GetAllContacts()
    {
        List<IndvAddressValue> propertyIds = GetAllProperties();
        var result = new Dictionary<int, List<IndvPersonalAddressValue>>();

        foreach (var prop in propertyIds)
        {
            var indvId = prop.IndvID;

            int count = GetIndvPersonalRecordsCountbyID(indvId);

            var personalRecords = new List<IndvPersonalAddressValue>();
            for (int i = 0; i < count; i++)
            {
                var personalRecord = GetIndvPersonalRecord(i, indvId);
                personalRecords.Add(personalRecord);
            }

            // Dictionary.Add throws if two properties share an IndvID, so duplicate resident ids
            // end the whole call.
            result.Add(indvId, personalRecords);
        }
        return result;
    }

    /// <summary>
    /// Mirrors GetAllContacts for group records: one list for each property, keyed by IndvID.
    /// </summary>
    public Dictionary<int, List<IndvGroupAddressValue>> GetAllGroups()
    {
        var propertyIds = GetAllProperties();
        var groupRecords = new Dictionary<int, List<IndvGroupAddressValue>>();

        foreach (var prop in propertyIds)
        {
            var indvId = prop.IndvID;

            int recordsCount = GetIndvGroupRecordsCountbyID(indvId);

            var groupsfromController = new List<IndvGroupAddressValue>();
            for (int i = 0; i < recordsCount; i++)
            {
                var groupRecord = GetIndvGroupRecord(i, indvId);
                groupsfromController.Add(groupRecord);
            }

            // As in GetAllContacts, a repeated IndvID makes Add throw and the whole method fails.
            groupRecords.Add(indvId, groupsfromController);
        }

        return groupRecords;
    }
}
