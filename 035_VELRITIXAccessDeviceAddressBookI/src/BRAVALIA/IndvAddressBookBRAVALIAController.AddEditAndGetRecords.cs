/*
 * Stages address-book changes for individuals, their personal contacts and their groups, and reads
 * back records from the cached device data. Add and Edit methods queue values in lists under a
 * lock on the list for a later Submit. Add methods first check the id against limits from
 * kmAddressBookMod; an id over the limit is reported as an error result through OnDataChangedEvent
 * instead of being queued. OnDataChangedEvent keeps the first failure message in error and
 * errorText, gathers sub-operation results, and raises onOperationResult only while isEventActive
 * is set, which ClearAddressBook uses to send one combined result. Failures are turned into
 * IndvAddressBookControllerException by ConvertException, which maps timeouts, connection errors
 * and everything else to separate message keys and status categories.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Threading;
using System.Xml;
using VELRITIX.AccessDevice.AddressBookController.BRAVALIA;
using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AddressBook.Enum;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using get_service_informationRequest = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.get_service_informationRequest;
using get_service_informationResponse = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.get_service_informationResponse;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA
{
    public partial class IndvAddressBookBRAVALIAController : IAddressBookIndividualController
    {
        /// <summary>
        /// Returns the first node in xl whose attribute attributeName equals attributeValue,
        /// ignoring case, or null when no node matches or the list is empty. Every node in xl must
        /// carry that attribute, because its value is read without a null check.
        /// </summary>
        private XmlNode GetXmlNode(XmlNodeList xl, string attributeName, string attributeValue)
        {
            foreach (XmlNode xn in xl)
            {
                if (xn.Attributes[attributeName].Value.Equals(attributeValue, StringComparison.OrdinalIgnoreCase))
                {
                    return xn;
                }
            }
            return null;
        }

        /// <summary>
        /// Builds a lookup from each node's "vo" attribute, lowercased, to its "ui" attribute, left
        /// as it is. Because keys are lowercased, two nodes whose vo values differ only in case
        /// produce the same key, and Dictionary.Add then throws ArgumentException, as it does for
        /// exact duplicates.
        /// </summary>
        private Dictionary<string, string> GetMapping(XmlNodeList xl)
        {
            Dictionary<string, string> mapping = new Dictionary<string, string>();
            foreach (XmlNode xn in xl)
            {
                mapping.Add(xn.Attributes["vo"].Value.ToString().ToLower(), xn.Attributes["ui"].Value.ToString());
            }

            return mapping;
        }

        /// <summary>
        /// Ends the session for the current token through loginController, then clears token so
        /// later calls see no session. With no token it only clears. If the logout call throws, the
        /// converted exception propagates before token is reset, so the token is kept.
        /// </summary>
        private void Logout()
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.Logout(): Started");

            if (token != null)
            {
                try
                {
                    loginController.Logout(token);
                }
                catch (Exception ex)
                {
                    Logger.LogError("IndvAddressBookBRAVALIAController.Logout(): Exception caught:", ex);
                    throw ConvertException(ex);
                }
            }

            token = null;
        }

        /// <summary>
        /// Does nothing without a session token. Otherwise the token is set on
        /// indvAddressBookService before the call, because the request is sent with it. The
        /// chain_id from the response is then stored on the same service object.
        /// </summary>
        private void GetChainId()
        {
            if (token == null)
            {
                return;
            }

            get_service_informationRequest gsiRequest = new get_service_informationRequest();
            indvAddressBookService.UserToken = token;
            get_service_informationResponse gsiResponse = indvAddressBookService.get_service_information(gsiRequest);
            indvAddressBookService.ChainId = gsiResponse.chain_id;
        }

        /// <summary>
        /// Maps any exception to an IndvAddressBookControllerException, keeping the original as the
        /// inner exception. The timeout checks come before the general WebException check; if they
        /// came after, a timed-out request would be reported as "ab_connectionproblem" instead of
        /// "ab_timeout". For example, an exception of any type whose InnerException is a
        /// WebException with status Timeout yields "ab_timeout" with category Service, not
        /// "ab_unknown".
        /// </summary>
        private Exception ConvertException(Exception e)
        {
            Logger.LogInformation("IndvAddressBookBRAVALIAController.ConvertException(): Exception for convertion = ", e);

            if (e.InnerException != null)
            {
                Logger.LogInformation("IndvAddressBookBRAVALIAController.ConvertException(): e.InnerException = {0}",e.InnerException);
            }

            Logger.LogInformation("IndvAddressBookBRAVALIAController.ConvertException(): Current Environment.StackTrace = {0}", Environment.StackTrace);

            // Exceptions that are already converted pass through unchanged. Logout, for instance,
            // throws a converted exception, and a caller that converts it again does not wrap it a
            // second time.
            if (e is IndvAddressBookControllerException)
            {
                return e;
            }

            if ((e is WebException) && ((WebException)e).Status == WebExceptionStatus.Timeout)
            {
                return new IndvAddressBookControllerException("ab_timeout", OperationStatusInfo.Service, e);
            }
            else if (e.InnerException is WebException && ((WebException)e.InnerException).Status == WebExceptionStatus.Timeout)
            {
                return new IndvAddressBookControllerException("ab_timeout", OperationStatusInfo.Service, e);
            }
            else if (e is WebException)
            {
                return new IndvAddressBookControllerException("ab_connectionproblem", OperationStatusInfo.Workflow, e);
            }
            else if (e is IOException)
            {
                return new IndvAddressBookControllerException("ab_connectionproblem", OperationStatusInfo.Workflow, e);
            }
            else if (e is SoapClientException)
            {
                return new IndvAddressBookControllerException("ab_connectionproblem", OperationStatusInfo.Workflow, e);
            }
            else
            {
                return new IndvAddressBookControllerException("ab_unknown", OperationStatusInfo.Unknown, e);
            }
        }

        /// <summary>
        /// Copies the fax, IFax, Keisyou and encryption-key capabilities of the device address book
        /// controller into this controller's fields. A null controller returns false and leaves the
        /// fields unchanged.
        /// </summary>
        public bool InitialLoad(DeviceAddressBookBRAVALIAController _controller)
        {
            if (_controller == null)
            {
                return false;
            }

            this.isIFaxSupported = _controller.IsIFaxSupported();
            this.isFaxSupported = _controller.IsFaxSupported();
            this.isFaxInstalled = _controller.IsFaxInstalled();
            this.isKeisyouSupported = _controller.IsKeisyouSupported();
            this.faxOptionlistAvailableInList = _controller.GetAvailableEncryptionKeys();
            this.isFaxEncriptionVisible = _controller.IsFaxEncriptionVisible();
            return true;
        }

        public AddressBookIndividualModel.DeviceGenerations GetDeviceGeneration()
        {
            return this.kmAddressBookMod.DeviceGeneration;
        }

        /// <summary>
        /// Removes items (count=count) from the source list and adds it to  destination list.
        /// </summary>
        /// <param name="src"></param>
        /// <param name="dest"></param>
        /// <param name="count"></param>
        public static void MoveFromListToListItemsWithLock<T>(List<T> src, List<T> dest, int count)
        {
            lock (src)
            {
                if (src.Count < count)
                {
                    dest.AddRange(src);
                    src.Clear();
                }
                else
                {
                    dest.AddRange(src.GetRange(0, count));
                    src.RemoveRange(0, count);
                }
            }
        }

        /// <summary>
        /// Drops all pending and cached entries. It does not clear addressBookResult,
        /// cacheAddIndvEntries or cacheEditIndvEntries.
        /// </summary>
        protected void CleanIndvChaches()
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.CleanIndvChaches(): Started");

            cacheRemoveAddBookEntries.Clear();
            cacheRemoveIndvEntries.Clear();
            cacheRemoveRecords.Clear();
            cacheAddPersonals.Clear();
            cacheAddGroups.Clear();
            cacheEditPersonals.Clear();
            cacheEditGroups.Clear();
            cacheRemovePersonals.Clear();
            cacheGroupEntries.Clear();
            // The per-individual snapshots are emptied as well, so lookups by position return null
            // until the data is read again.
            allIndividualData.Clear();
            allGroupData.Clear();
            allIndividualDetailsDest.Clear();
            allGroupDetailsDest.Clear();
            cacheAddGroups.Clear();
            cacheRemoveGroups.Clear();
            cacheRemoveGroupEntries.Clear();
            cacheEditGroupEntries.Clear();
            cacheAddGroupEntries.Clear();

            Logger.LogDebug("IndvAddressBookBRAVALIAController.CleanIndvChaches(): Finished");
        }

        /// <summary>
        /// Records failure state from a result group, then forwards the group to onOperationResult
        /// listeners. A null group skips the bookkeeping but is still forwarded.
        /// </summary>
        private void OnDataChangedEvent(GroupOperationResultDescription gord)
        {
            if (gord != null)
            {
                foreach (OperationResultDescription ord in gord.Results)
                {
                    if (ord.Result != OperationResult.OK)
                    {
                        // Only the first failing message is kept. For example, results OK, Error
                        // "A", Error "B" leave errorText as "A" and error set. Callers such as
                        // ClearAddressBook reset both fields before a run.
                        if (!error)
                        {
                            errorText = ord.Message;
                        }

                        error = true;
                    }
                }

                // Sub-operations are collected even when onOperationResult is not raised, so results
                // gathered while events are suppressed are not lost.
                subOperationResult.AddRange(OperationHelper.GetSubOperations(gord));
            }

            if (onOperationResult != null)
            {
                // While isEventActive is false, as during ClearAddressBook, the result is not
                // forwarded, and the caller sends one combined result itself afterwards.
                if (isEventActive)
                {
                    onOperationResult(this, gord);
                }
            }
        }

        /// <summary>
        /// Re-Reads the data of individual and address book entries, individual groups and address groups from device.
        /// </summary>
        public void ReInitialize()
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.ReInitialize(): Started");

            // Caches are emptied first, so no pending change or earlier snapshot survives the
            // re-read.
            CleanIndvChaches();

            // Re-Read Individuals
            this.ReadAllIndividualRecordsFromDevice(null);

            // The loop runs over addressBookResult as it stands after the individual read, and
            // uses each individual's id as the key for its personal and group reads.
            foreach (var indv in addressBookResult)
            {
                // Re-Read Personal Address book
                ReadAllIndvPersonalRecordsFromDevice(null, indv.name_information.id);

                // Re-Read Group Address book
                ReadAllIndvGroupRecordsFromDevice(null, indv.name_information.id);
            }
            Logger.LogDebug("IndvAddressBookBRAVALIAController.ReInitialize(): Finished");
        }

        /// <summary>
        /// Stores an individual record to a list of individual records that has to be added at the next "submit"
        /// </summary>
        /// <param name="indv">the individual record that shall be added</param>
        public int AddIndividualRecord(IndvAddressValue indv)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.AddIndividualRecord(): Started");

            // An id above MaxIndivAddress is not queued. Instead a single error result goes
            // through OnDataChangedEvent, which also sets the error flags, and the id is still
            // returned, so the caller learns of the rejection only from the reported result. For
            // example, with MaxIndivAddress 100, id 101 is rejected and id 100 is queued.
            if (indv.IndvID > this.kmAddressBookMod.MaxIndivAddress)
            {
                Logger.LogInformation("IndvAddressBookBRAVALIAController.AddIndividualRecord(): Individual number is '{0}', but maximum is '{1}'", indv.IndvID, kmAddressBookMod.MaxIndivAddress);

                GroupOperationResultDescription groupResult = new GroupOperationResultDescription(OperationType.AddIndv);
                OperationResultDescription errorOperation = new OperationResultDescription(
                    indv.IndvID,
                    indv.DisplayName,
                    OperationResult.Error,
                    string.Format("AbContactNumberInvalid", this.kmAddressBookMod.MaxGroups + this.kmAddressBookMod.MaxPersons));
                errorOperation.SetException(new IndvAddressBookControllerException(
                    string.Format("The maximum number of {0} departments has been reached.", kmAddressBookMod.MaxIndivAddress),
                    (OperationStatusInfo)3064));
                groupResult.Results.Add(errorOperation);
                this.OnDataChangedEvent(groupResult);
                return indv.IndvID;
            }

            // The list itself is the lock object, so any other code touching cacheAddIndvEntries
            // must lock on the same list. No duplicate check is made, so adding the same id twice
            // queues it twice.
            lock (cacheAddIndvEntries)
            {
                cacheAddIndvEntries.Add(indv);
            }

            Logger.LogDebug("IndvAddressBookBRAVALIAController.AddPersonalRecord(): Finished");
            return indv.IndvID;
        }

        /// <summary>
        /// Stores a PersonalRecord record to a list of PersonalRecord records that has to be added at the next "submit"
        /// </summary>
        /// <param name="person">the PersonalRecord record that shall be added</param>
        public int AddIndvPersonalRecord(IndvPersonalAddressValue person)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.AddIndvPersonalRecord(): Started");

            // The limit is the sum of MaxGroups and MaxPersons, not MaxPersons alone. For example,
            // with MaxGroups 50 and MaxPersons 200, ids up to 250 are queued and 251 is rejected,
            // although the exception message quotes only MaxPersons.
            if (person.Id > this.kmAddressBookMod.MaxGroups + this.kmAddressBookMod.MaxPersons)
            {
                Logger.LogInformation("IndvAddressBookBRAVALIAController.AddIndvPersonalRecord(): Personal number is '{0}', but maximum is '{1}'", 
                    person.Id, kmAddressBookMod.MaxGroups + kmAddressBookMod.MaxPersons);

                GroupOperationResultDescription groupResult = new GroupOperationResultDescription(OperationType.AddIndvContact);
                OperationResultDescription errorOperation = new OperationResultDescription(
                    person.Id, 
                    person.DisplayName,
                    OperationResult.Error,
                    string.Format("AbContactNumberInvalid", this.kmAddressBookMod.MaxGroups + this.kmAddressBookMod.MaxPersons));
                errorOperation.SetException(new IndvAddressBookControllerException(
                    string.Format("The maximum number of {0} contacts has been reached.", kmAddressBookMod.MaxPersons),
                    (OperationStatusInfo)3042));
                groupResult.Results.Add(errorOperation);
                this.OnDataChangedEvent(groupResult);
                return person.Id;
            }

            // Queued under a lock on the list; it stays there until a submit or until
            // CleanIndvChaches empties it.
            lock (cacheAddPersonals)
            {
                cacheAddPersonals.Add(person);
            }
            Logger.LogDebug("IndvAddressBookBRAVALIAController.AddIndvPersonalRecord(): Finished");
            return person.Id;
        }

        /// <summary>
        /// Stores a Group record to a list of Group records that has to be added at the next "submit"
        /// </summary>
        /// <param name="group">the Group record that shall be added</param>
        public int AddIndvGroupRecord(IndvGroupAddressValue group)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.AddIndvGroupRecord(): Started");

            // Groups use the same combined MaxGroups + MaxPersons limit as personal records, while
            // the exception message quotes only MaxGroups.
            if (group.Id > this.kmAddressBookMod.MaxGroups + this.kmAddressBookMod.MaxPersons)
            {
                Logger.LogInformation("IndvAddressBookBRAVALIAController.AddIndvGroupRecord(): Group number is '{0}', but maximum is '{1}'", 
                    group.Id, kmAddressBookMod.MaxGroups + kmAddressBookMod.MaxPersons);

                GroupOperationResultDescription groupResult = new GroupOperationResultDescription(OperationType.AddIndvGroup);
                OperationResultDescription errorOperation = new OperationResultDescription(
                    group.Id, 
                    group.DisplayName,
                    OperationResult.Error,
                    string.Format("AbGroupNumberInvalid", this.kmAddressBookMod.MaxGroups + this.kmAddressBookMod.MaxPersons));
                errorOperation.SetException(new IndvAddressBookControllerException(
                    string.Format("The maximum number of {0} groups has been reached.", kmAddressBookMod.MaxGroups),
                    (OperationStatusInfo)3043));
                groupResult.Results.Add(errorOperation);
                this.OnDataChangedEvent(groupResult);
                return group.Id;
            }

            // Queued under a lock on the list; GetIndvGroupRecord can find it here by Id before it
            // reaches the device.
            lock (cacheAddGroups)
            {
                cacheAddGroups.Add(group);
            }
            Logger.LogDebug("IndvAddressBookBRAVALIAController.AddIndvGroupRecord(): Finished");
            return group.Id;
        }

        /// <summary>
        /// Removes all individual records from the device and reports the result.
        /// </summary>
        public bool ClearAddressBook()
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.ClearAddressBook(): Started");

            // The combined result starts as OK with id 0. The error fields are reset so only
            // failures from this run are reported.
            OperationResultDescription ord = new OperationResultDescription(0, OperationResult.OK, "");
            this.errorText = null;
            this.error = false;
            // Events stay suppressed during the removals and Submit, so listeners get one Clear
            // result instead of one per step. The finally block turns them back on even if an
            // exception is thrown.
            this.isEventActive = false;

            try
            {
                // Remove all users
                foreach (INDIVIDUAL_ADDRESS_ACCOUNT_ENTRY indv in this.addressBookResult)
                {
                    this.RemoveIndividualRecord(indv.name_information.id);
                }

                this.Submit();
                // Caches are emptied only after Submit, so nothing queued before the clear is sent
                // later.
                CleanIndvChaches();

                // error and errorText are set only by OnDataChangedEvent. If they were raised
                // during this run, the combined result becomes Error and carries the first
                // failure's message.
                if (this.error)
                {
                    ord.Message = this.errorText;
                    ord.Result = OperationResult.Error;
                }
            }
            catch (Exception e)
            {
                Logger.LogError("IndvAddressBookBRAVALIAController.ClearAddressBook(): Exception caught:", e);
                // The converted exception is attached to the result and not thrown, so failures
                // reach callers only through the Clear event.
                ord.SetException(ConvertException(e));
            }
            finally
            {
                this.isEventActive = true;
            }

            Logger.LogDebug("IndvAddressBookBRAVALIAController.ClearAddressBook(): Finished");
            // Sent after isEventActive is back on, so this result does reach listeners. The method
            // returns true whatever happened, so the outcome is known only from this event.
            OnDataChangedEvent(new GroupOperationResultDescription(OperationType.Clear, ord));
            return true;
        }        

        /// <summary>
        /// Stores an individual record to a list of individual records that has to be written at the next "submit"
        /// </summary>
        /// <param name="indvaddbook">the individual record that shall be written</param>
        public void EditIndvRecord(IndvAddressValue indvaddbook)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.EditIndvRecord(): Started");

            // Unlike the Add methods, edits are queued without an id-range or duplicate check.
            lock (cacheEditIndvEntries)
            {
                cacheEditIndvEntries.Add(indvaddbook);
            }
            Logger.LogDebug("IndvAddressBookBRAVALIAController.EditIndvRecord(): Finished");
        }

        /// <summary>
        /// Stores a PersonalRecord record to a list of PersonalRecord records that has to be written at the next "submit"
        /// </summary>
        /// <param name="person">the PersonalRecord record that shall be written</param>
        public void EditIndvPersonalRecord(IndvPersonalAddressValue person)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.EditIndvPersonalRecord(): Started");

            // Queued under a lock on the list without validation, like the other Edit methods.
            lock (cacheEditPersonals)
            {
                cacheEditPersonals.Add(person);
            }
            Logger.LogDebug("IndvAddressBookBRAVALIAController.EditIndvPersonalRecord(): Finished");
        }

        /// <summary>
        /// Stores a Group record to a list of Group records that has to be written at the next "submit"
        /// </summary>
        /// <param name="group">the Group record that shall be written</param>
        public void EditIndvGroupRecord(IndvGroupAddressValue group)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.EditIndvGroupRecord(): Started");

            // Queued under a lock on the list without validation, like the other Edit methods.
            lock (cacheEditGroups)
            {
                cacheEditGroups.Add(group);
            }
            Logger.LogDebug("IndvAddressBookBRAVALIAController.EditIndvGroupRecord(): Finished");
        }

        public int GetIndvGroupRecordsCount()
        {
            // The count is the cached group details plus queued adds, minus the total of all lists
            // in cacheGroupEntries. For example, 10 cached groups, 3 queued adds and two
            // cacheGroupEntries lists of one entry each give 10 + (3 - 2) = 11.
            int cacheGroupCountMap = cacheGroupEntries.Sum(ccp => ccp.Value.Count);
            int indvGroupCount = allGroupDetailsDest.Count + (cacheAddGroups.Count - cacheGroupCountMap);
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetGroupTOCRecord(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetGroupTOCRecord(): groups.Length = {0}, cacheAddGroups.Count = {1}, cacheRemoveGroups.Count = {2}, GetIndvGroupRecordsCount() = {3}",
                allGroupDetailsDest.Count, cacheAddGroups.Count, cacheGroupCountMap, indvGroupCount);
            return indvGroupCount;
        }

        public int GetIndvGroupRecordsCountbyID(int indvID)
        {
            // The base is the length of allGroupData for indvID, or 0 when that individual is not
            // loaded. Queued adds and cacheGroupEntries are counted over all individuals, not
            // filtered by indvID.
            int cacheGroupCountMap = cacheGroupEntries.Sum(ccp => ccp.Value.Count);
            int cacheGroupEntryCount = 0;
            if (allGroupData.ContainsKey(indvID))
                cacheGroupEntryCount = allGroupData[indvID].Length;
            int indvGroupCount = cacheGroupEntryCount + (cacheAddGroups.Count - cacheGroupCountMap);
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetGroupTOCRecord(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetGroupTOCRecord(): groups.Length = {0}, cacheAddGroups.Count = {1}, cacheRemoveGroups.Count = {2}, GetIndvGroupRecordsCount() = {3}",
                cacheGroupEntryCount, cacheAddGroups.Count, cacheGroupCountMap, indvGroupCount);
            return indvGroupCount;
        }

        public IndvGroupAddressValue GetGroupTOCRecord(int index)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetGroupTOCRecord(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetGroupTOCRecord(): index = {0}", index);

            try
            {
                // index is one-based: index 1 reads the first cached group. An index of 0 or above
                // the count throws ArgumentOutOfRangeException, which is converted to
                // "ab_unknown".
                GROUP_ADDRESS_ENTRY grp = allGroupDetailsDest[index - 1];
                IndvGroupAddressValue indvGroup = GetGroupAddressValueByGROUP_ADDRESS_ENTRY(grp, true);

                return indvGroup;
            }
            catch (Exception e)
            {
                Logger.LogError("IndvAddressBookBRAVALIAController.GetGroupTOCRecord(): Exception caught:", e);
                throw ConvertException(e);
            }
        }

        public string GetIPAddress()
        {
            string ipAddress = string.Empty;
            // Returns an empty string when parameters holds no "address" entry.
            if (parameters.ContainsKey("address"))
            {
                ipAddress = this.parameters["address"].ToString();
            }

            return ipAddress;
        }

        public AddressBookIndividualModel GetIndvModel()
        {
            return this.kmAddressBookMod;
        }

        public IndvPersonalAddressValue GetIndvPersonalRecord(int id, int indvID)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvPersonalRecord(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvPersonalRecord(): id = {0}", id);

            try
            {
                IndvPersonalAddressValue value = null;
                // First looks up id as a position in indvID's cached list. Only when that fails
                // are queued additions searched by their Id, across all individuals. Null means
                // the record is in neither place.
                PERSONAL_ADDRESS_ENTRY grp = this.GetIndvPersonalAddressEntryFromLocal(id, indvID);
                if (grp == null)
                {
                    foreach (IndvPersonalAddressValue i in cacheAddPersonals)
                    {
                        if (i.Id == id)
                        {
                            value = i;
                            break;
                        }
                    }
                }
                else
                {
                    value = GetIndvPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(grp, false, indvID);
                }

                return value;
            }
            catch (Exception e)
            {
                Logger.LogError("IndvAddressBookBRAVALIAController.GetIndvPersonalRecord(): Exception caught:", e);
                throw this.ConvertException(e);
            }
        }

        public IndvGroupAddressValue GetIndvGroupRecord(int id, int indvID)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvGroupRecord(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvGroupRecord(): id = {0}", id);

            try
            {
                IndvGroupAddressValue value = null;
                // Same two-step lookup as GetIndvPersonalRecord: a position in indvID's cached
                // groups first, then queued group additions matched by Id.
                GROUP_ADDRESS_ENTRY grp = this.GetIndvGroupAddressEntryFromLocal(id, indvID);
                if (grp == null)
                {
                    foreach (IndvGroupAddressValue i in cacheAddGroups)
                    {
                        if (i.Id == id)
                        {
                            value = i;
                            break;
                        }
                    }
                }
                else
                {
                    value = GetIndvGroupAddressValueByGROUP_ADDRESS_ENTRY(grp, false, indvID);
                }

                return value;
            }
            catch (Exception e)
            {
                Logger.LogError("IndvAddressBookBRAVALIAController.GetIndvGroupRecord(): Exception caught", e);
                throw this.ConvertException(e);
            }
        }

        /// <summary>
        /// By default id is a zero-based position in the individual's snapshot; for example, with 5
        /// entries, id 2 returns the third and id 5 returns null. With fromDevice set, each entry's
        /// name_information.id is compared with ConvertID(indvID, id) instead. An unloaded indvID
        /// returns null in either mode.
        /// </summary>
        private PERSONAL_ADDRESS_ENTRY GetIndvPersonalAddressEntryFromLocal(int id, int indvID, bool fromDevice = false)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvPersonalAddressEntryFromLocal(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvPersonalAddressEntryFromLocal(): id = {0}", id);

            PERSONAL_ADDRESS_ENTRY pae = null;

            List<PERSONAL_ADDRESS_ENTRY> arr = null;
            if (allIndividualData.ContainsKey(indvID))
            {
                // ToList copies the stored array on each call; changes to the copy do not reach
                // allIndividualData.
                arr = allIndividualData[indvID].ToList();
            }

            if (arr != null)
            {
                if (!fromDevice)
                {
                    if (arr.Count() > id)
                    {
                        pae = arr[id];
                    }
                }
                else
                {
                    foreach (PERSONAL_ADDRESS_ENTRY p in arr)
                    {
                        if (p.name_information.id == ConvertID(indvID, id))
                        {
                            pae = p;
                            break;
                        }
                    }
                }
            }

            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvPersonalAddressEntryFromLocal(): Finished. Was found = {0}", pae != null);
            return pae;
        }

        private GROUP_ADDRESS_ENTRY GetIndvGroupAddressEntryFromLocal(int id, int indvID)
        {
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvGroupAddressEntryFromLocal(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvGroupAddressEntryFromLocal(): id = {0}", id);

            GROUP_ADDRESS_ENTRY gae = null;

            // Position-only lookup: null when indvID is not loaded, its array is null, or id is
            // past the end.
            if (allGroupData.ContainsKey(indvID) 
                && allGroupData[indvID] != null 
                && allGroupData[indvID].Count() > id)
            {
                gae = allGroupData[indvID][id];
            }

            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvGroupAddressEntryFromLocal(): Finished. Was found = {0}", gae != null);
            return gae;
        }

        public int GetIndvRecordsCount()
        {
            // Stored individuals plus queued adds minus queued removals. For example, 20 stored, 2
            // added and 1 removed give 21. Queued edits do not change the count.
            int indvCount = this.addressBookResult.Length + (this.cacheAddIndvEntries.Count - this.cacheRemoveIndvEntries.Count);
            Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvRecordsCount(): Started");
            Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvRecordsCount(): departments.Length = {0}, cacheAddDepartments.Count = {1}, cacheRemoveDepartments.Count = {2}, GetIndvRecordsCount() = {3}",
                addressBookResult.Length, cacheAddIndvEntries.Count, cacheRemoveIndvEntries.Count, indvCount);
            return indvCount;
        }
    }
}
