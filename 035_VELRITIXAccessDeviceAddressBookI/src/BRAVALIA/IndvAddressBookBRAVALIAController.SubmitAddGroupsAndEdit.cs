/*
 * Sends cached individual address book changes to the device's web service in batches: new groups
 * for each individual, edited individual accounts, edited personal addresses for each individual,
 * and edited groups for each individual. Each method takes items out of its cache list and builds
 * service entries with the controller's conversion helpers. It logs in and sets the token before
 * each call, then matches per-item errors in the response back to OperationResultDescription
 * objects kept in a map keyed by id. Results reach callers through OnDataChangedEvent, once per
 * batch for added groups and edited accounts, and once per method for the two other edits. The
 * cancelRequested flag is checked before each batch, and exceptions that escape the batch handling
 * are converted with ConvertException and rethrown.
 */
#region Using Directives

using VELRITIX.AccessDevice.AddressBookController;
using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling.Management;
using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
using VELRITIX.AccessDevice.DeviceController.Addressbook;
using VELRITIX.AccessDevice.DeviceController.Authentication;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;
using VELRITIX.Utility.DomainModel;
using VELRITIX.Utility.DomainModel.AddressBook;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.DataModel.AddressBook;
using VELRITIX.Utility.DomainModel.DataModel.AddressBookIndividual;
using OBROVIK.Utility.Common.Addressbooks;
using OBROVIK.Utility.DomainModel.TaskManager;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Collections.Generic;
using System.Linq;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Ioc;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual.RESULT_CODE_TYPE;

#endregion

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA
{
    public partial class IndvAddressBookBRAVALIAController : IAddressBookIndividualController
    {
        #region Methods

        #region Submit cached methods

        /// <summary>
        /// Sends the groups in cacheAddGroups to the device one individual at a time, in batches no
        /// larger than maxAddGroupsAtATime and never past the model's MaxGroups for that
        /// individual. A running currentGroupCount tracks how many groups the individual should now
        /// hold, and each batch is sized by the room left. Each batch is reported by its own
        /// OnDataChangedEvent. Exceptions inside a batch are reported and the loop moves on, while
        /// exceptions outside the batches are converted and rethrown.
        /// </summary>
        protected void SubmitCacheAddIndvGroups()
        {
            var logger = Logger;
            logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvGroups(): Started");
            try
            {
                // Buckets the cached groups by IndvID, keeping cache order within each bucket,
                // because the service call adds groups for one individual at a time. The first
                // group for an id creates the list, and later ones are appended.
                Dictionary<int, List<IndvGroupAddressValue>> cacheAddGroupsToIndividualMap = new();
                foreach (var addbookGroup in cacheAddGroups)
                {
                    if (!cacheAddGroupsToIndividualMap.ContainsKey(addbookGroup.IndvID))
                    {
                        cacheAddGroupsToIndividualMap.Add(addbookGroup.IndvID, new List<IndvGroupAddressValue>());
                        cacheAddGroupsToIndividualMap[addbookGroup.IndvID].Add(addbookGroup);
                    }
                    else
                    {
                        cacheAddGroupsToIndividualMap[addbookGroup.IndvID].Add(addbookGroup);
                    }
                }

                // Each bucket is drained by the while loop below. The map is built before anything
                // is sent, so clearing cacheAddGroups at the end of each pass does not touch the
                // buckets of later individuals.
                foreach (var individualGroupsToAdd in cacheAddGroupsToIndividualMap)
                {
                    // The starting count is the number of groups this individual already has in
                    // allGroupData. When there is no entry, it counts as 0.
                    int currentGroupCount = (allGroupData is not null && allGroupData.ContainsKey(individualGroupsToAdd.Key)) ? allGroupData[individualGroupsToAdd.Key].Length : 0;
                    logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvGroups(): individual id = {0}, cacheAddGroups.Count = {1}, maxAddGroupsAtATime = {2}", individualGroupsToAdd.Key, individualGroupsToAdd.Value.Count, maxAddGroupsAtATime);
                    // Add groups to individual is implemented as a single Web Service operation
                    // thus, more than one group may be added per Web Service call
                    while (individualGroupsToAdd.Value.Count > 0)
                    {
                        // Holds one result set per batch. Groups whose conversion fails are
                        // reported in their own event and never enter it.
                        var operationResult = new GroupOperationResultDescription(OperationType.AddIndvGroup);
                        try
                        {
                            // Cancelling leaves this individual's loop without reporting the
                            // batch. Each later individual stops at this same check, and
                            // cacheAddGroups is still cleared afterwards, so the unsent groups
                            // leave the cache.
                            if (cancelRequested)
                            {
                                logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvGroups(): Cancelled");
                                break;
                            }

                            // Maps the id of each sent group to its result, so error entries in
                            // the response can be matched back to the group they concern.
                            Dictionary<int, OperationResultDescription> sentOperationResultDescriptionMap = new Dictionary<int, OperationResultDescription>(maxAddGroupsAtATime);
                            // When the individual already has as many groups as the model allows,
                            // nothing is sent. Every remaining group gets a MaxGroupsReached
                            // error, the results are reported together, and clearing the bucket
                            // ends the while loop through the continue.
                            if (kmAddressBookMod.MaxGroups <= currentGroupCount)
                            {
                                logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvGroups(): model.MaxGroups = currentGroupCount");
                                foreach (var group in individualGroupsToAdd.Value)
                                {
                                    var opRes = new OperationResultDescription(group.IdOld, group.DisplayName, OperationResult.Error);
                                    opRes.SetException(new IndvAddressBookControllerException($"The maximum number of {kmAddressBookMod.MaxGroups} groups has been reached.", OperationStatusInfo.IndvAddressBook_MaxGroupsReached));
                                    operationResult.Results.Add(opRes);
                                }

                                this.OnDataChangedEvent(operationResult);
                                individualGroupsToAdd.Value.Clear();
                                continue;
                            }

                            // The batch size is the room left under MaxGroups, capped at
                            // maxAddGroupsAtATime. For example, MaxGroups 100, currentGroupCount
                            // 97 and maxAddGroupsAtATime 10 give 3. The check above keeps this at
                            // 1 or more.
                            int groupsToSend = Math.Min((kmAddressBookMod.MaxGroups - currentGroupCount), maxAddGroupsAtATime);
                            var cacheAddGroupsAtATime = new List<IndvGroupAddressValue>(groupsToSend);
                            // Moves up to groupsToSend groups out of the bucket. The while loop
                            // depends on this shrinking the bucket, and nothing here puts moved
                            // groups back, even if the batch later fails.
                            MoveFromListToListItemsWithLock(individualGroupsToAdd.Value, cacheAddGroupsAtATime, groupsToSend);

                            var GROUP_ADDRESS_ENTRY_Array = new List<GROUP_ADDRESS_ENTRY>();
                            foreach (var groupAddress in cacheAddGroupsAtATime)
                            {
                                // A negative Id marks a group created in this session. It takes
                                // the next id from the per-individual list in freeLocalNumbers, and the shared
                                // counter freeLocalNumberIndex moves forward once for each such group, across all
                                // individuals.
                                if (groupAddress.Id < 0)
                                {
                                    // This is a group added in this sesion, so the final ID wasn't yet seen
                                    groupAddress.Id = freeLocalNumbers[individualGroupsToAdd.Key][freeLocalNumberIndex++];
                                }
                                // Conversion errors are handled one group at a time. A failing
                                // group is reported as an error in its own event and skipped, so
                                // the rest of the batch can still be sent.
                                GROUP_ADDRESS_ENTRY group;
                                try
                                {
                                    group = this.GetGROUP_ADDRESS_ENTRYByGroupAddressValue(groupAddress);
                                }
                                catch (Exception ex)
                                {
                                    logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvGroups(): Exception caught:", ex);
                                    var opRes = new OperationResultDescription(groupAddress.IdOld, groupAddress.DisplayName, OperationResult.Error, "");
                                    opRes.SetException(ex);
                                    this.OnDataChangedEvent(new GroupOperationResultDescription(OperationType.AddIndvGroup, opRes));
                                    continue;
                                }
                                if (group.name_information.id < 0)
                                {
                                    group.name_information.id = 0;
                                }

                                GROUP_ADDRESS_ENTRY_Array.Add(group);
                                // The result uses the group's Id after any local number was
                                // assigned above, and starts as OK. It changes only if the
                                // response or the batch catch marks it.
                                var opResult = new OperationResultDescription(groupAddress.Id, groupAddress.DisplayName, OperationResult.OK, "");
                                operationResult.Results.Add(opResult);
                                // Matching response errors relies on this ConvertID key equalling
                                // the id found in error_information.name_information.id.
                                // Dictionary.Add throws on a repeated key, and the batch catch
                                // turns that into an error on all of this batch's results.
                                sentOperationResultDescriptionMap.Add(this.ConvertID(individualGroupsToAdd.Key, groupAddress.Id), opResult);
                            }

                            // The entries are recorded in validaddressBookResultGroup before the call is made, so they are
                            // kept even if the call then fails. validaddressBookResultGroup is locked because other code
                            // can reach it.
                            lock (validaddressBookResultGroup)
                            {
                                validaddressBookResultGroup.AddRange(GROUP_ADDRESS_ENTRY_Array);
                            }

                            // Login runs before every batch, and the token it leaves is copied
                            // onto the service proxy right before the call.
                            this.Login(LoginService.INDIVIDUAL_ADDRESS_BOOK);
                            indvAddressBookService.UserToken = token;
                            var resp = indvAddressBookService.add_individual_group_address(GROUP_ADDRESS_ENTRY_Array.ToArray(), individualGroupsToAdd.Key);
                            logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvGroups(): res.result = {0}", resp.result);
                            // A non-success result takes one of two paths. With per-item
                            // error_information, only the matching groups are marked and the rest
                            // stay OK. Without it, the exception built here is thrown and the
                            // catch marks the whole batch.
                            if (resp.result != RESULT_CODE_TYPE.SUCCESS_RESULT)
                            {
                                string msg;
                                OperationStatusInfo statusInfo;
                                // This top-level message is used only when the exception is
                                // thrown; per-item errors below choose their own message.
                                if (resp.result == RESULT_CODE_TYPE.SYSTEM_BUSY_ERROR)
                                {
                                    msg = "System is busy";
                                    statusInfo = OperationStatusInfo.IndvAddressBook_SystemBusy;
                                }
                                else
                                {
                                    msg = "Internal error";
                                    statusInfo = OperationStatusInfo.Fatal;
                                }
                                var exInfo = new IndvAddressBookControllerException(msg, statusInfo);
                                if (resp.error_information is { Length: > 0 })
                                {
                                    // Counts the batch as added apart from the error entries; for
                                    // example, 10 sent with 3 error entries adds 7.
                                    currentGroupCount += GROUP_ADDRESS_ENTRY_Array.Count - resp.error_information.Length;
                                    foreach (var errInfo in resp.error_information)
                                    {
                                        // An error entry whose id matches a sent group gets a
                                        // message chosen from its own result code. An entry that
                                        // matches nothing was still subtracted above, so the else
                                        // branch adds it back. With 10 sent, 3 entries and 1
                                        // unmatched, the count rises by 7 and then by 1, giving 8.
                                        if (sentOperationResultDescriptionMap.TryGetValue(errInfo.name_information.id, out var opDesc))
                                        {
                                            if (errInfo.result == RESULT_CODE_TYPE.GROUP_ADRESS_MAX_NUM_REACHED)
                                            {
                                                msg = string.Format("The maximum number of {0} groups has been reached.", kmAddressBookMod.MaxGroups);
                                                statusInfo = OperationStatusInfo.IndvAddressBook_MaxGroupsReached;
                                            }
                                            else if (errInfo.result == RESULT_CODE_TYPE.ID_NUMBER_ALREADY_REFERED_ERROR)
                                            {
                                                msg = $"Cannot add group. Number {errInfo.name_information.id} already in use.";
                                                statusInfo = OperationStatusInfo.IndvAddressBook_AlreadyInUseError;
                                            }
                                            else if (errInfo.result == RESULT_CODE_TYPE.SYSTEM_BUSY_ERROR)
                                            {
                                                msg = "System is busy";
                                                statusInfo = OperationStatusInfo.IndvAddressBook_SystemBusy;
                                            }
                                            else if (errInfo.result == RESULT_CODE_TYPE.ILLEGAL_ACCESS_ERROR)
                                            {
                                                msg = "Error adding group. Unexpected response from the device.";
                                                statusInfo = OperationStatusInfo.NotAuthorized;
                                            }
                                            else
                                            {
                                                msg = "Internal error";
                                                statusInfo = OperationStatusInfo.Fatal;
                                            }

                                            // msg and statusInfo are reassigned for each entry, so
                                            // each matched group gets the message for its own
                                            // code.
                                            opDesc.SetException(new IndvAddressBookControllerException(msg, statusInfo));
                                        }
                                        else
                                        {
                                            currentGroupCount++;
                                        }
                                    }
                                }
                                else
                                {
                                    // Thrown only when the device gave no per-item detail.
                                    // currentGroupCount then stays as it was, so the next batch is
                                    // sized as if none of these groups were added.
                                    throw exInfo;
                                }
                            }
                            else
                            {
                                // Full success counts every entry actually sent, which leaves out
                                // groups skipped by a conversion error.
                                currentGroupCount += GROUP_ADDRESS_ENTRY_Array.Count;
                            }

                            // Results are reported for each batch. When a batch fails, its results
                            // get the exception in the catch below and are reported there.
                            this.OnDataChangedEvent(operationResult);
                        }
                        catch (Exception ex)
                        {
                            // Any failure in the batch ends up here, including a thrown exInfo, a
                            // login or service error, or a duplicate key. Every result gathered
                            // for this batch gets the converted exception and the batch is still
                            // reported. The while loop then goes on with the next batch.
                            logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvGroups(): Exception caught:", ex);
                            var convertedException = this.ConvertException(ex);
                            foreach (var opRes in operationResult.Results)
                            {
                                opRes.SetException(convertedException);
                            }

                            this.OnDataChangedEvent(operationResult);
                        }
                    }

                    // Runs after each individual's bucket is done, so the shared cache is emptied
                    // once the first individual finishes. Later individuals are served from the
                    // map built above.
                    cacheAddGroups.Clear();
                }
            }
            catch (Exception ex)
            {
                // Only exceptions outside the batch try reach here, such as ones raised while
                // bucketing or reading allGroupData. They are converted and rethrown to the
                // caller.
                logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheAddIndvGroups(): Exception caught:", ex);
                throw this.ConvertException(ex);
            }
        }

        /// <summary>
        /// Sends the account edits in cacheEditIndvEntries in batches of up to
        /// maxEditContactsAtATime, one service call per batch, covering all individuals together.
        /// Each batch that passes the cancel check is reported by its own OnDataChangedEvent,
        /// whether it succeeded or failed. Only failures outside the loop body are rethrown.
        /// </summary>
        protected void SubmitCacheEditIndv()
        {
            var logger = Logger;
            logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvAdd(): Started");
            logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvAdd(): cacheEditIndvAddbooks.Count = {0}, maxEditContactsAtATime = {1}", cacheEditIndvEntries.Count, maxEditContactsAtATime);
            try
            {
                // edit individuals is implemented as a single Web Service operation
                // thus, more than one individual may be edited per Web Service call
                while (cacheEditIndvEntries.Count > 0)
                {
                    // Checked before each batch. On cancel the loop ends and the entries still in
                    // cacheEditIndvEntries stay there, since this method never clears that list.
                    if (cancelRequested)
                    {
                        logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvAddbooks(): Cancelled");
                        break;
                    }

                    var operationResult = new GroupOperationResultDescription(OperationType.EditIndv);
                    // Keyed by the plain IndvID with no ConvertID step, so ids in
                    // error_information are matched against individual ids directly.
                    Dictionary<int, OperationResultDescription> sentOperationResultDescriptionMap = new Dictionary<int, OperationResultDescription>(maxAddGroupsAtATime);
                    try
                    {
                        // edit individuals is implemented as a single Web Service operation
                        // thus, more than one individual may be edited per Web Service call
                        var addbooksAtATime = new List<IndvAddressValue>(maxEditContactsAtATime);
                        // Items are taken out of cacheEditIndvEntries under a lock, so the while loop ends once cacheEditIndvEntries
                        // is empty.
                        MoveFromListToListItemsWithLock(cacheEditIndvEntries, addbooksAtATime, maxEditContactsAtATime);

                        var INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY_Array = new List<INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY>();
                        foreach (var individual in addbooksAtATime)
                        {
                            // A conversion exception here is not handled per entry; it fails the
                            // whole batch through the catch below.
                            var group = this.GetINDIVIDUAL_ADDRESS_ACCOUNT_ENTRYByIndividualAddressValue(individual, false);
                            INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY_Array.Add(group);

                            var opResult = new OperationResultDescription(individual.IndvID, individual.DisplayName, OperationResult.OK, "");
                            operationResult.Results.Add(opResult);
                            // A repeated IndvID within one batch makes Dictionary.Add throw, which
                            // also fails the whole batch.
                            sentOperationResultDescriptionMap.Add(individual.IndvID, opResult);
                        }

                        this.Login(LoginService.INDIVIDUAL_ADDRESS_BOOK);
                        indvAddressBookService.UserToken = token;
                        // All account edits of the batch go in a single call that carries no
                        // individual id.
                        var resp = indvAddressBookService.update_individual_address_book_account_information(INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY_Array.ToArray());

                        logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheEditPersons(): res.result = {0}", resp.result);
                        // Every matched error entry gets the same exInfo, chosen only by the
                        // top-level result code. Entries that match nothing are ignored, and
                        // results not named in the response stay OK.
                        if (resp.result != RESULT_CODE_TYPE.SUCCESS_RESULT)
                        {
                            string msg;
                            OperationStatusInfo statusInfo;
                            if (resp.result == RESULT_CODE_TYPE.SYSTEM_BUSY_ERROR)
                            {
                                msg = "System is busy";
                                statusInfo = OperationStatusInfo.IndvAddressBook_SystemBusy;
                            }
                            else
                            {
                                msg = "Internal error";
                                statusInfo = OperationStatusInfo.Fatal;
                            }
                            var exInfo = new IndvAddressBookControllerException(msg, statusInfo);
                            if (resp.error_information is { Length: > 0 })
                            {
                                foreach (var errInfo in resp.error_information)
                                {
                                    if (sentOperationResultDescriptionMap.TryGetValue(errInfo.name_information.id, out var opDesc))
                                    {
                                        opDesc.SetException(exInfo);
                                    }
                                }
                            }
                            else
                            {
                                // With no per-item detail, the whole batch is failed through the
                                // catch.
                                throw exInfo;
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Marks every result of this batch with the converted exception. The batch
                        // is still reported below and the loop goes on.
                        logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvAdd(): Exception caught:", ex);
                        var convertedException = this.ConvertException(ex);
                        foreach (var opRes in operationResult.Results)
                        {
                            opRes.SetException(convertedException);
                        }
                    }

                    // Sits outside the try, so each batch is reported exactly once whether it
                    // succeeded, was partly marked or failed.
                    this.OnDataChangedEvent(operationResult);
                }
            }
            catch (Exception ex)
            {
                // Reached only when code outside the batch try fails; the exception is converted
                // and rethrown.
                logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheEditPersons(): Exception caught:", ex);
                throw this.ConvertException(ex);
            }
        }

        /// <summary>
        /// Sends the personal address edits in cacheEditPersonals, grouped by individual, in
        /// batches of up to maxEditContactsAtATime per service call. The results for all
        /// individuals gather in one operationResult, which is reported once at the end before the
        /// cache is cleared.
        /// </summary>
        protected void SubmitCacheEditIndvPersons()
        {
            var logger = Logger;
            logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvPersons(): Started");
            try
            {
                // - group edited personal addbooks by address
                //   because there is a Web Service for a group of personal addbooks for a single address
                Dictionary<int, List<IndvPersonalAddressValue>> cacheEditIndvPersonsToIndividualMap = new();
                var operationResult = new GroupOperationResultDescription(OperationType.EditIndvContact);
                foreach (var addIndv in cacheEditPersonals)
                {
                    // IndvID is a string here and is parsed with int.Parse. A value that is not a
                    // number throws FormatException before anything is sent, and the outer catch
                    // converts and rethrows it.
                    int individualId = int.Parse(addIndv.IndvID);
                    if (!cacheEditIndvPersonsToIndividualMap.ContainsKey(individualId))
                    {
                        cacheEditIndvPersonsToIndividualMap.Add(individualId, new List<IndvPersonalAddressValue>());
                        cacheEditIndvPersonsToIndividualMap[individualId].Add(addIndv);
                    }
                    else
                    {
                        cacheEditIndvPersonsToIndividualMap[individualId].Add(addIndv);
                    }
                }

                // The try wraps the whole while loop, so an exception ends all remaining batches
                // of this individual, and the foreach moves on to the next one.
                foreach (var individualPersonsToEdit in cacheEditIndvPersonsToIndividualMap)
                {
                    try
                    {
                        logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvPersons(): individual id = {0}, cacheEditIndvPersons.Count = {1}, maxEditContactsAtATime = {2}", individualPersonsToEdit.Key, individualPersonsToEdit.Value.Count, maxEditContactsAtATime);

                        // edit personal addbooks by address is implemented as a single Web Service operation
                        // thus, more than one contact may be edited per Web Service call
                        while (individualPersonsToEdit.Value.Count > 0)
                        {
                            // On cancel this individual's loop ends, and each later individual
                            // stops at the same check. The collected results are still reported
                            // and the cache cleared below, which drops the unsent edits.
                            if (cancelRequested)
                            {
                                logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvPersons(): Cancelled");
                                break;
                            }

                            // A fresh map per batch, so response errors are matched only against
                            // this batch's entries.
                            Dictionary<int, OperationResultDescription> sentOperationResultDescriptionMap = new Dictionary<int, OperationResultDescription>(maxAddGroupsAtATime);
                            var personsAtATime = new List<IndvPersonalAddressValue>(maxEditContactsAtATime);
                            MoveFromListToListItemsWithLock(individualPersonsToEdit.Value, personsAtATime, maxEditContactsAtATime);

                            var PERSONAL_ADDRESS_ENTRY_Array = new List<PERSONAL_ADDRESS_ENTRY>();
                            foreach (var personalAddress in personsAtATime)
                            {
                                var address = this.GetPERSONAL_ADDRESS_ENTRYByPersonalAddressValue(personalAddress, false);
                                PERSONAL_ADDRESS_ENTRY_Array.Add(address);

                                var opResult = new OperationResultDescription(personalAddress.Id, personalAddress.DisplayName, OperationResult.OK, "");
                                operationResult.Results.Add(opResult);
                                // Matching relies on ConvertID of the individual key and contact
                                // Id producing the id found in
                                // error_information.name_information.id. A repeated key throws and
                                // ends this individual's batches.
                                sentOperationResultDescriptionMap.Add(this.ConvertID(individualPersonsToEdit.Key, personalAddress.Id), opResult);
                            }

                            this.Login(LoginService.INDIVIDUAL_ADDRESS_BOOK);
                            indvAddressBookService.UserToken = token;
                            // One call per batch, for the single individual passed as the second
                            // argument.
                            var resp = indvAddressBookService.update_individual_personal_address(PERSONAL_ADDRESS_ENTRY_Array.ToArray(), individualPersonsToEdit.Key);
                            logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheEditindvPersons(): res.result = {0}", resp.result);
                            // Matched error entries all get the same exInfo from the top-level
                            // code, and unmatched ones are ignored. With no error_information at
                            // all, the exception is thrown.
                            if (resp.result != RESULT_CODE_TYPE.SUCCESS_RESULT)
                            {
                                string msg;
                                OperationStatusInfo statusInfo;
                                if (resp.result == RESULT_CODE_TYPE.SYSTEM_BUSY_ERROR)
                                {
                                    msg = "System is busy";
                                    statusInfo = OperationStatusInfo.IndvAddressBook_SystemBusy;
                                }
                                else
                                {
                                    msg = "Internal error";
                                    statusInfo = OperationStatusInfo.Fatal;
                                }
                                var exInfo = new IndvAddressBookControllerException(msg, statusInfo);
                                if (resp.error_information is { Length: > 0 })
                                {
                                    foreach (var errInfo in resp.error_information)
                                    {
                                        if (sentOperationResultDescriptionMap.TryGetValue(errInfo.name_information.id, out var opDesc))
                                        {
                                            opDesc.SetException(exInfo);
                                        }
                                    }
                                }
                                else
                                {
                                    throw exInfo;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // operationResult is shared by all individuals, so the converted exception
                        // is set on every result gathered so far. That includes results from
                        // earlier individuals and from earlier batches of this one.
                        logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvPersons(): Exception caught:", ex);
                        var convertedException = this.ConvertException(ex);
                        foreach (var opRes in operationResult.Results)
                        {
                            opRes.SetException(convertedException);
                        }
                    }
                }

                // One event carries the results of every individual, and it is raised after a
                // cancel as well.
                this.OnDataChangedEvent(operationResult);
                // Clearing happens even when an individual failed or the run was cancelled, so
                // those edits are not sent again from the cache.
                cacheEditPersonals.Clear();
            }
            catch (Exception ex)
            {
                // Exceptions from bucketing, raising the event or clearing the cache are converted
                // and rethrown.
                logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvPersons(): Exception caught:", ex);
                throw this.ConvertException(ex);
            }
        }

        /// <summary>
        /// Sends the group edits in cacheEditGroups, grouped by individual, in batches of up to
        /// maxEditGroupsAtATime per service call for one individual. It follows the personal
        /// address edit pattern: one shared operationResult, one event at the end, and the cache
        /// cleared afterwards.
        /// </summary>
        protected void SubmitCacheEditIndvGroups()
        {
            var logger = Logger;
            logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvGroups(): Started");
            try
            {
                // - group edited individual groups by individual
                //   because there is a Web Service for a set of groups of a single individual
                Dictionary<int, List<IndvGroupAddressValue>> cacheEditIndvGroupsToIndividualMap = new();
                var operationResult = new GroupOperationResultDescription(OperationType.EditIndvGroup);
                // Buckets by IndvID, which is already an int here, so no parsing step can fail.
                foreach (var addIndv in cacheEditGroups)
                {
                    if (!cacheEditIndvGroupsToIndividualMap.ContainsKey(addIndv.IndvID))
                    {
                        cacheEditIndvGroupsToIndividualMap.Add(addIndv.IndvID, new List<IndvGroupAddressValue>());
                        cacheEditIndvGroupsToIndividualMap[addIndv.IndvID].Add(addIndv);
                    }
                    else
                    {
                        cacheEditIndvGroupsToIndividualMap[addIndv.IndvID].Add(addIndv);
                    }
                }

                // As with personal addresses, the try surrounds the whole while loop, so one
                // failure stops the rest of this individual's batches.
                foreach (var individualGroupsToEdit in cacheEditIndvGroupsToIndividualMap)
                {
                    try
                    {
                        logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheEditindvGroups(): individual id = {0}, cacheEditIndvGroups.Count = {1}, maxEditGroupsAtATime = {2}", individualGroupsToEdit.Key, individualGroupsToEdit.Value.Count, maxEditGroupsAtATime);

                        // edit individual contact groups is implemented as a single Web Service operation
                        // thus, more than one group may be edited per Web Service call
                        while (individualGroupsToEdit.Value.Count > 0)
                        {
                            // Cancelling ends this individual's loop, and later individuals stop
                            // at the same check. The edits left unsent are cleared from the cache
                            // below.
                            if (cancelRequested)
                            {
                                logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvGroups(): Cancelled");
                                break;
                            }

                            Dictionary<int, OperationResultDescription> sentOperationResultDescriptionMap = new Dictionary<int, OperationResultDescription>(maxAddGroupsAtATime);
                            var groupsAtATime = new List<IndvGroupAddressValue>(maxEditGroupsAtATime);
                            MoveFromListToListItemsWithLock(individualGroupsToEdit.Value, groupsAtATime, maxEditGroupsAtATime);

                            var GROUP_ADDRESS_ENTRY_Array = new List<GROUP_ADDRESS_ENTRY>();
                            foreach (var groupAddress in groupsAtATime)
                            {
                                // Unlike the add path, a conversion exception is not handled per
                                // group. It ends this individual's batches and marks every
                                // gathered result through the catch.
                                var group = this.GetGROUP_ADDRESS_ENTRYByGroupAddressValue(groupAddress);
                                GROUP_ADDRESS_ENTRY_Array.Add(group);

                                var opResult = new OperationResultDescription(groupAddress.Id, groupAddress.DisplayName, OperationResult.OK, "");
                                operationResult.Results.Add(opResult);
                                // The key is ConvertID of the individual and group ids, so
                                // response error ids are matched the same way as when groups are
                                // added.
                                sentOperationResultDescriptionMap.Add(this.ConvertID(individualGroupsToEdit.Key, groupAddress.Id), opResult);
                            }

                            this.Login(LoginService.INDIVIDUAL_ADDRESS_BOOK);
                            indvAddressBookService.UserToken = token;
                            // Edited groups keep their existing Id, and no local number is
                            // assigned here, unlike the add path.
                            var resp = indvAddressBookService.update_individual_group_address(GROUP_ADDRESS_ENTRY_Array.ToArray(), individualGroupsToEdit.Key);
                            logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvGroups(): res.result = {0}", resp.result);
                            if (resp.result != RESULT_CODE_TYPE.SUCCESS_RESULT)
                            {
                                string msg;
                                OperationStatusInfo statusInfo;
                                if (resp.result == RESULT_CODE_TYPE.SYSTEM_BUSY_ERROR)
                                {
                                    msg = "System is busy";
                                    statusInfo = OperationStatusInfo.IndvAddressBook_SystemBusy;
                                }
                                else
                                {
                                    msg = "Internal error";
                                    statusInfo = OperationStatusInfo.Fatal;
                                }
                                var exInfo = new IndvAddressBookControllerException(msg, statusInfo);
                                // Matched entries get the shared top-level exInfo. Without
                                // per-item detail the exception is thrown, and the catch marks
                                // every result gathered so far.
                                if (resp.error_information is { Length: > 0 })
                                {
                                    foreach (var errInfo in resp.error_information)
                                    {
                                        if (sentOperationResultDescriptionMap.TryGetValue(errInfo.name_information.id, out var opDesc))
                                        {
                                            opDesc.SetException(exInfo);
                                        }
                                    }
                                }
                                else
                                {
                                    throw exInfo;
                                }
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // Sets the converted exception on every result in the shared
                        // operationResult, which includes results collected earlier for other
                        // individuals.
                        logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvGroups(): Exception caught:", ex);
                        var convertedException = this.ConvertException(ex);
                        foreach (var opRes in operationResult.Results)
                        {
                            opRes.SetException(convertedException);
                        }
                    }
                }

                // Raised once after all individuals, carrying every group result, and raised after
                // a cancel as well.
                this.OnDataChangedEvent(operationResult);
                cacheEditGroups.Clear();
            }
            catch (Exception ex)
            {
                // Failures outside the per-individual try are converted and rethrown.
                logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheEditIndvGroups(): Exception caught:", ex);
                throw this.ConvertException(ex);
            }
        }

        #endregion

        #endregion
    }
}
