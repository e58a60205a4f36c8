/*
 * Deletes cached individual address-book accounts, their personal contacts and their groups on the
 * device in fixed-size batches over SOAP, and reads each individual's personal contacts back from
 * it. Each delete method drains a cache list into batches and first records every item as OK in a
 * GroupOperationResultDescription. It then marks only the items that fail, using the device's
 * error list or a caught exception, and raises OnDataChangedEvent with the results. Every service
 * call is preceded by SetUserToken and copying this.token into the service. Every pass checks the
 * shared cancelRequested flag between batches or pages. LoadIndividualDataViaCallBack must read
 * the individual list first, because the per-individual reads walk addressBookResult.
 */
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.AddressBookIndividualController.IndvExceptions;
using VELRITIX.AccessDevice.AddressBookIndividualController.ModelHandling;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual;
using VELRITIX.Utility.DomainModel.AddressBookIndividual;
using OBROVIK.Utility.DomainModel.TaskManager.Enum;
using System;
using System.Threading;
using OBROVIK.Utility.Common.Tracing;
using System.Collections.Generic;
using VELRITIX.Utility.DomainModel;
using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual.RESULT_CODE_TYPE;

namespace VELRITIX.AccessDevice.AddressBookIndividualController.BRAVALIA
{
	public partial class IndvAddressBookBRAVALIAController: IAddressBookIndividualController
	{
		#region methods

		/// <summary>
		/// Removes individual accounts in batches of up to maxRemoveIndvAtATime, raising
		/// OnDataChangedEvent once per batch rather than once at the end. Entries still queued when
		/// cancelled are left in cacheRemoveIndvEntries; this method does not clear it.
		/// </summary>
		protected void SubmitCacheRemoveIndv()
		{
			Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndv(): Started");
			Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndv(): cacheRemoveIndv.Count = {0}, maxRemoveIndvAtATime = {1}",cacheRemoveIndvEntries.Count, maxRemoveIndvAtATime);

			try
			{
				// The loop ends only when the cache list is empty, so it relies on
				// MoveFromListToListItemsWithLock taking the moved items out of
				// cacheRemoveIndvEntries. Otherwise, or if the list is refilled as fast, it would
				// not terminate except through cancellation.
				while (cacheRemoveIndvEntries.Count > 0)
				{
					if (cancelRequested)
					{
						Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndv(): Cancelled");
						break;
					}
					// A new result group per batch, so each OnDataChangedEvent carries only that
					// batch's ids.
					var resultOfGroup    = new GroupOperationResultDescription(OperationType.DeleteIndv);
					var mapIdToResult    = new Dictionary<int, OperationResultDescription>(maxAddGroupsAtATime);

					try
					{
						List<int> ids;
						{
							ids       = new List<int>(maxRemoveIndvAtATime);
							// Copies up to maxRemoveIndvAtATime ids under the shared lock. For
							// example, with 25 queued and a limit of 10, the batches are 10, 10
							// and 5.
							MoveFromListToListItemsWithLock(cacheRemoveIndvEntries, ids, maxRemoveIndvAtATime);

							// Every id starts as OK; failures are marked later on the same
							// objects, which are reachable both through resultOfGroup and through
							// mapIdToResult by id.
							foreach (var id in ids)
							{
								var resultOfOperation    = new OperationResultDescription(id, OperationResult.OK, string.Empty);
								resultOfGroup.Results.Add(resultOfOperation);
								mapIdToResult.Add(id, resultOfOperation);
							}
						}

						// The token is refreshed before every batch, so a long drain does not
						// reuse a token taken at the start.
						SetUserToken(UserTokenKind.Default);

						indvAddressBookService.UserToken = this.token;
						delete_individual_address_book_account_informationResponse setResponse =
						indvAddressBookService.delete_individual_address_book_account_information(ids.ToArray());

						Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndv(): res.result = {0}", setResponse.result);
						// A non-Ok result maps Busy to DeviceIsBusy and any other code to
						// DeviceHasErrors; one exception instance is shared by every failed id in
						// the batch.
						if (setResponse.result != RESULT_CODE_TYPE.Ok)
						{
							string errMsg;
							OperationStatusInfo statusInfo;
							if (setResponse.result == RESULT_CODE_TYPE.Busy)
							{
								errMsg       = "System is busy";
								statusInfo   = OperationStatusInfo.DeviceIsBusy;
							}
							else
							{
								errMsg       = "Internal error";
								statusInfo   = OperationStatusInfo.DeviceHasErrors;
							}
							var oneTouchKeyException = new IndvAddressBookControllerException(errMsg, statusInfo);

							// If the device lists the failed entries, only those ids get the
							// exception. For example, a Busy reply for ids 5, 7 and 9 that lists
							// only 7 leaves 5 and 9 reported as OK. Listed ids that are not in
							// this batch are ignored by TryGetValue.
							if ((setResponse.error_information != null) && (setResponse.error_information.Length > 0))
							{
								foreach (var errorEntry in setResponse.error_information)
								{
									OperationResultDescription foundResult;
									if (mapIdToResult.TryGetValue(errorEntry.name_information.id, out foundResult))
									{
										foundResult.SetException(oneTouchKeyException);
									}
								}
							}
							else
							{
								// With no per-entry detail, the whole batch is treated as failed:
								// the throw is caught just below, and that handler marks every
								// result.
								throw oneTouchKeyException;
							}
						}

					}
					catch (Exception ex)
					{
						Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndv(): Exception caught:", ex);
						Exception wrappedException = ConvertException(ex);
						foreach (var result in resultOfGroup.Results)
						{
							result.SetException(wrappedException);
						}
					}

					// Raised whether the batch succeeded, partly failed or threw, so listeners
					// always get one result set per batch.
					OnDataChangedEvent(resultOfGroup);
				}

			}
			catch (Exception ex)
			{
				Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndv(): Exception caught:", ex);
				throw ConvertException(ex);
			}
		}


		/// <summary>
		/// Removes personal contacts per department key in cacheRemovePersonals, in batches of up
		/// to maxRemoveContactsAtATime. All results across all departments go into one group, which
		/// is reported once at the end.
		/// </summary>
		protected void SubmitCacheRemoveIndvPersons()
		{
			Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndvPersons(): Started");

			try
			{
				var resultOfGroup    = new GroupOperationResultDescription(OperationType.DeleteIndvContact);

				// Each dictionary entry is one department's removal list; the key is sent as the
				// second argument of the delete call and also feeds ConvertID.
				foreach (var pair in cacheRemovePersonals)
				{
					var batchResults = new List<OperationResultDescription>();
					try
					{
						Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndvPersons(): departmentId = {0}, cacheRemoveIndvPersons.Count = {1}, maxRemoveContactsAtATime = {2}", pair.Key, pair.Value.Count, maxRemoveContactsAtATime);

						// A cancel breaks only this department's loop; the outer foreach still
						// visits the remaining departments, and each of them breaks at once on the
						// same flag.
						while (pair.Value.Count > 0)
						{
							if (cancelRequested)
							{
								Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndvPersons(): Cancelled");
								break;
							}
							var mapIdToResult = new Dictionary<int, OperationResultDescription>(maxAddGroupsAtATime);
							// Reset per batch, so the catch below marks only the batch that
							// failed, not earlier batches of the same department that already
							// succeeded.
							batchResults = new List<OperationResultDescription>();

							List<IndvPersonalAddressValue> iavs;
							List<int> idsToRemove;
							{
							    iavs = new List<IndvPersonalAddressValue>(maxRemoveContactsAtATime);
								MoveFromListToListItemsWithLock(pair.Value, iavs, maxRemoveContactsAtATime);

								idsToRemove = new List<int>();
								foreach (IndvPersonalAddressValue aav in iavs)
								{
									OperationResultDescription resultOfRemoveGroup = new OperationResultDescription(aav.Id, aav.DisplayName, OperationResult.OK, string.Empty);
									resultOfGroup.Results.Add(resultOfRemoveGroup);
									batchResults.Add(resultOfRemoveGroup);
									// The device identifies contacts by the id from ConvertID, not
									// by the local aav.Id. The map is keyed the same way so that
									// error entries returned by the device can be matched back to
									// results.
									int devID = ConvertID(pair.Key, aav.Id);
									mapIdToResult.Add(devID, resultOfRemoveGroup);
									idsToRemove.Add(devID);
								}
							}

							SetUserToken(UserTokenKind.Default);

							this.indvAddressBookService.UserToken = this.token;
							delete_individual_personal_addressResponse setResponse =
								this.indvAddressBookService.delete_individual_personal_address(idsToRemove.ToArray(), pair.Key);

							Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndvPersons(): res.result = {0}", setResponse.result);
							// The same Busy/other split and per-entry marking as in
							// SubmitCacheRemoveIndv, applied to this department's batch only.
							if (setResponse.result != RESULT_CODE_TYPE.Ok)
							{
								string errMsg;
								OperationStatusInfo statusInfo;
								if (setResponse.result == RESULT_CODE_TYPE.Busy)
								{
									errMsg = "System is busy";
									statusInfo = OperationStatusInfo.DeviceIsBusy;
								}
								else
								{
									errMsg = "Internal error";
									statusInfo = OperationStatusInfo.DeviceHasErrors;
								}
								var iaex = new IndvAddressBookControllerException(errMsg, statusInfo);
								if ((setResponse.error_information != null) && (setResponse.error_information.Length > 0))
								{
									foreach (var errorEntry in setResponse.error_information)
									{
										OperationResultDescription foundResult;
										if (mapIdToResult.TryGetValue(errorEntry.name_information.id, out foundResult))
										{
											foundResult.SetException(iaex);
										}
									}
								}
								else
								{
									// Thrown into the department-level catch below. This ends the
									// department's while loop, so any of its items not yet moved
									// out are not sent in this pass.
									throw iaex;
								}
							}
						}
					}
					catch (Exception ex)
					{
						Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndvPersons(): Exception caught:", ex);
						Exception wrappedException = ConvertException(ex);
						// resultOfGroup is shared across all departments, so only the results of
						// the current batch are marked failed here.
						foreach (var result in batchResults)
						{
							result.SetException(wrappedException);
						}
					}
				}

				// One event for the whole pass, sent after every department has been processed or
				// skipped.
				OnDataChangedEvent(resultOfGroup);

				// Cleared even after a cancel or a failed department, so items not yet moved out
				// of their lists are dropped rather than kept for a later submit.
				cacheRemovePersonals.Clear();
			}
			catch (Exception ex)
			{
				Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndvPersons(): Exception caught:", ex);
				throw ConvertException(ex);
			}
		}

		/// <summary>
		/// Removes individual groups per key in cacheGroupEntries, batched by
		/// maxRemoveGroupsAtATime. It follows the same flow as SubmitCacheRemoveIndvPersons: one
		/// shared result group, per-batch failure marking, a single event and then a clear.
		/// </summary>
		protected void SubmitCacheRemoveIndvGroups()
		{
			Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndvGroups(): Started");

			try
			{
				var resultOfGroup    = new GroupOperationResultDescription(OperationType.DeleteIndvGroup);

				foreach (var pair in cacheGroupEntries)
				{
					var batchResults = new List<OperationResultDescription>();
					try
					{
						Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndvGroups(): individual id = {0}, cacheRemoveIndvGroups.Count = {1}, maxRemoveGroupsAtATime = {2}", pair.Key, pair.Value.Count, maxRemoveGroupsAtATime);

						// Drains one key's list; a cancel ends it here, and the remaining keys end
						// on the same check.
						while (pair.Value.Count > 0)
						{
							if (cancelRequested)
							{
								Logger.LogDebug("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndvGroups(): Cancelled");
								break;
							}
							var mapIdToResult = new Dictionary<int, OperationResultDescription>(maxAddGroupsAtATime);
							// Fresh per batch so a failure marks only the groups sent in that
							// call.
							batchResults = new List<OperationResultDescription>();

							List<IndvGroupAddressValue> iavs;
							List<int> idsToRemove;
							{
							    iavs = new List<IndvGroupAddressValue>(maxRemoveGroupsAtATime);
								MoveFromListToListItemsWithLock(pair.Value, iavs, maxRemoveGroupsAtATime);

								idsToRemove = new List<int>();
							    foreach (IndvGroupAddressValue aav in iavs)
							    {
							        OperationResultDescription resultOfRemoveGroup = new OperationResultDescription(aav.Id, aav.DisplayName, OperationResult.OK, "");
							        resultOfGroup.Results.Add(resultOfRemoveGroup);
							        batchResults.Add(resultOfRemoveGroup);
							        // Converted with the dictionary key, like the contact ids, so
							        // device error entries can be looked up in mapIdToResult.
							        int devID = ConvertID(pair.Key, aav.Id);
							        mapIdToResult.Add(devID, resultOfRemoveGroup);
                                    idsToRemove.Add(devID);
							    }
							}

							SetUserToken(UserTokenKind.Default);

							this.indvAddressBookService.UserToken = this.token;

							delete_individual_group_addressResponse setResponse =
								this.indvAddressBookService.delete_individual_group_address(idsToRemove.ToArray(), pair.Key);

							Logger.LogInformation("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndvGroups(): res.result = {0}", setResponse.result);
							if (setResponse.result != RESULT_CODE_TYPE.Ok)
							{
								string errMsg;
								OperationStatusInfo statusInfo;
								if (setResponse.result == RESULT_CODE_TYPE.Busy)
								{
									errMsg = "System is busy";
									statusInfo = OperationStatusInfo.DeviceIsBusy;
								}
								else
								{
									errMsg = "Internal error";
									statusInfo = OperationStatusInfo.DeviceHasErrors;
								}
								var iaex = new IndvAddressBookControllerException(errMsg, statusInfo);
								// Per-entry marking when the device names failed ids; otherwise
								// the throw below fails the whole batch through the catch.
								if ((setResponse.error_information != null) && (setResponse.error_information.Length > 0))
								{
									foreach (var errorEntry in setResponse.error_information)
									{
										OperationResultDescription foundResult;
										if (mapIdToResult.TryGetValue(errorEntry.name_information.id, out foundResult))
										{
											foundResult.SetException(iaex);
										}
									}
								}
								else
								{
									throw iaex;
								}
							}
						}
					}
					catch (Exception ex)
					{
						Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndvGroups(): Exception caught:", ex);
						Exception wrappedException = ConvertException(ex);
						foreach (var result in batchResults)
						{
							result.SetException(wrappedException);
						}
					}
				}

				OnDataChangedEvent(resultOfGroup);

				// Clears every key, including lists left partly unsent by a cancel or failure.
				cacheGroupEntries.Clear();
			}
			catch (Exception ex)
			{
				Logger.LogError("IndvAddressBookBRAVALIAController.SubmitCacheRemoveIndvGroups(): Exception caught:", ex);
				throw ConvertException(ex);
			}
		}

		/// <summary>
		/// Loads individuals, then every individual's personal contacts, then their groups, and
		/// optionally their one-touch keys, passing loaded data to callBack as it arrives.
		/// Cancellation is checked between phases; it is not checked inside these foreach loops.
		/// </summary>
		public void LoadIndividualDataViaCallBack(OperationResultDelegate callBack, bool includeOtk)
		{
			Logger.LogDebug("IndvAddressBookBRAVALIAController.LoadIndividualDataViaCallBack(): Started");

			// Reset at the start so a cancel from an earlier run does not stop this one; a cancel
			// during CleanIndvChaches is still honoured by the check below.
			cancelRequested = false;

			CleanIndvChaches();

			if (cancelRequested)
			{
				return;
			}
			// This read has to come first, because the following loops walk addressBookResult, which is the list
			// of users returned from the device.
			ReadAllIndividualRecordsFromDevice(callBack);

			if (cancelRequested)
			{
				return;
			}
			// One personal-contact read per individual, using the device id from
			// name_information.id; each read checks cancelRequested while paging.
			foreach (var entry in this.addressBookResult)
			{
				ReadAllIndvPersonalRecordsFromDevice(callBack, entry.name_information.id);
			}
			if (cancelRequested)
			{
				return;
			}
			foreach (var entry in this.addressBookResult)
			{
				ReadAllIndvGroupRecordsFromDevice(callBack, entry.name_information.id);
			}
			if (cancelRequested)
			{
				return;
			}

			// One-touch keys are read only on request, and only after contacts and groups for all
			// individuals.
			if (includeOtk)
			{
				foreach (var entry in this.addressBookResult)
				{
					ReadAllIndvOneTouchKeysFromDevice(callBack, entry.name_information.id);
				}
			}

			Logger.LogDebug("IndvAddressBookBRAVALIAController.LoadIndvPersonalDataViaCallBack(): Finished");
		}

		/// <summary>
		/// Reads all personal contacts of one individual through a device enumeration: create, poll
		/// pages, store, destroy. Each page is also handed to callBack as a Loading result.
		/// </summary>
		protected void ReadAllIndvPersonalRecordsFromDevice(OperationResultDelegate callBack, int ID)
		{
			Logger.LogDebug("IndvAddressBookBRAVALIAController.ReadAllIndvPersonalRecordsFromDevice(): Started");
			try
			{
				// Starts empty and is replaced by a full snapshot of the collected entries after
				// each non-empty page.
				PERSONAL_ADDRESS_ENTRY[] entryToRead = [];
				{
					SetUserToken(UserTokenKind.Default);
					this.indvAddressBookService.UserToken = this.token;
					create_individual_personal_address_enumerationRequest createEnumerationRequest = new create_individual_personal_address_enumerationRequest();
					// The number field sets the page size the enumeration is created with.
					createEnumerationRequest.number = this.maxReadContactsAtATime;
					createEnumerationRequest.individual_id = ID;
					create_individual_personal_address_enumerationResponse enumerationResponse = this.indvAddressBookService.create_individual_personal_address_enumeration(createEnumerationRequest);

					Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndvPersonalRecordsFromDevice(): enumerationResponse.result = {0}", enumerationResponse.result);
					// Any result other than Ok from create aborts the read with OutputError.
					if (enumerationResponse.result != RESULT_CODE_TYPE.Ok)
					{
						throw new IndvAddressBookControllerException("UNEXPECTED_RESPONSE", OperationStatusInfo.OutputError);
					}

					List<PERSONAL_ADDRESS_ENTRY> entries = new List<PERSONAL_ADDRESS_ENTRY>();
					// Polls until EndOfList; a cancel breaks out early and keeps whatever pages
					// have already arrived.
					while (true)
					{
						if (cancelRequested)
						{
							break;
						}
						var getListRequest = new get_individual_personal_address_listRequest();
						getListRequest.enumeration = enumerationResponse.enumeration;
						get_individual_personal_address_listResponse getListResponse = this.indvAddressBookService.get_individual_personal_address_list(getListRequest);

						Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndvPersonalRecordsFromDevice(): getListResponse.result = {0}", getListResponse.result);
						// Processing means the page is not ready yet; the same request is retried
						// after waitForAWhileConst with no retry limit.
						if (getListResponse.result == RESULT_CODE_TYPE.Processing)
						{
							Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndvPersonalRecordsFromDevice(): Go to sleep for a while");
							Thread.Sleep(waitForAWhileConst);
							continue;
						}
						// Ok and EndOfList both carry data; any other code aborts.
						if ((getListResponse.result != RESULT_CODE_TYPE.Ok) &&
							(getListResponse.result != RESULT_CODE_TYPE.EndOfList))
						{
							throw new IndvAddressBookControllerException("UNEXPECTED_RESPONSE", OperationStatusInfo.OutputError);
						}

						if (getListResponse.personal_address != null)
						{
							entries.AddRange(getListResponse.personal_address);
							entryToRead = entries.ToArray();

							// Set to the running total across pages, not the size of this page;
							// for example, pages of 20 and 7 leave it at 27.
							kmAddressBookMod.CountPersonalAddress = entries.Count;
							if (callBack != null)
							{
								var result = new GroupOperationResultDescription(OperationType.Loading);
								// Only the new page is sent to the callback, converted with full
								// detail (isTOC false).
								foreach (var curPersonal in getListResponse.personal_address)
								{
									var resultOfOperation = new OperationResultDescription(this.GetIndvPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(curPersonal, false, ID), OperationResult.PersonalAddress);
									result.Results.Add(resultOfOperation);
								}
								callBack(this, result);
							}
						}

						// EndOfList marks the last page; its data has already been added above.
						if (getListResponse.result == RESULT_CODE_TYPE.EndOfList)
						{
							// Data transfer ended
							break;
						}
					}

					// Nothing is stored for an individual with no contacts.
					if ((entryToRead != null) && (entryToRead.Length > 0))
					{
						allIndividualData.Add(ID, entryToRead);
						allIndividualDetailsDest.AddRange(entryToRead);
					}

					// Deallocate enumeration
					var destroyEnumerationRequest = new destroy_individual_personal_address_enumerationRequest();
					destroyEnumerationRequest.enumeration = enumerationResponse.enumeration;
					destroy_individual_personal_address_enumerationResponse destroyEnumerationResponse = this.indvAddressBookService.destroy_individual_personal_address_enumeration(destroyEnumerationRequest);

					Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndvPersonalRecordsFromDevice(): destroyEnumerationResponse.result = {0}", destroyEnumerationResponse.result);
					if (destroyEnumerationResponse.result != RESULT_CODE_TYPE.Ok)
					{
						throw new IndvAddressBookControllerException("UNEXPECTED_RESPONSE", OperationStatusInfo.OutputError);
					}

					Logger.LogInformation("IndvAddressBookBRAVALIAController.ReadAllIndvPersonalRecordsFromDevice(): GetPersonalRecordsCount = {0}", this.allIndividualDetailsDest.Count);
				}
			}
			catch (Exception ex)
			{
				Logger.LogError("IndvAddressBookBRAVALIAController.ReadAllIndvPersonalRecordsFromDevice(): Exception caught:", ex);

				// Every failure is rethrown through ConvertException, so callers see the converted
				// form.
				throw ConvertException(ex);
			}
		}

        /// <summary>
        /// Maps a device PERSONAL_ADDRESS_ENTRY to an IndvPersonalAddressValue. With isTOC true,
        /// only the display fields are filled: name, kana, mail, FTP and SMB host, fax number and
        /// iFax address. With isTOC false, transfer credentials, ports and fax and iFax settings
        /// are added as well.
        /// </summary>
        public IndvPersonalAddressValue GetIndvPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(PERSONAL_ADDRESS_ENTRY pae, bool isTOC, int ID)
		{
			Logger.LogDebug("IndvAddressBookBRAVALIAController.GetIndvPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(): Started");
			Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(): isTOC = {0}", isTOC);
			InfoPERSONAL_ADDRESS_ENTRY("IndvAddressBookBRAVALIAController.GetIndvPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(): (1) pae:", pae);

			IndvPersonalAddressValue paVal = new IndvPersonalAddressValue();
			// ID is the individual's device id; ConvertIDToLocal turns the entry into the local
			// contact id.
			paVal.IndvID = ID.ToString();
			paVal.Id = ConvertIDToLocal(ID, pae);
			// This fields are used for display in all cases
			paVal.DisplayName = ConvertToNotNullString(pae.name_information.name);
			paVal.DisplayNameKana = ConvertToNotNullString(pae.name_information.furigana);
			paVal.MailAddress = ConvertToNotNullString(pae.email_information.address);
			paVal.FtpHostName = ConvertToNotNullString(pae.ftp_information.server_name);
			paVal.SmbHostName = ConvertToNotNullString(pae.smb_information.server_name);
			// Fax and iFax fields are filled only when the device supports them and the entry has
			// that section, so on other devices they keep their defaults.
			if ((this.isFaxSupported) && (pae.fax_information != null))
			{
				paVal.FaxNumber = ConvertToNotNullString(pae.fax_information.fax_number);
			}
			if ((this.isIFaxSupported) && (pae.ifax_information != null))
			{
				paVal.InetFAXAddr = ConvertToNotNullString(pae.ifax_information.address);
			}
			if (isTOC == false)
			{
				paVal.FtpPath = ConvertToNotNullString(pae.ftp_information.file_path);
				paVal.FtpLoginName = ConvertToNotNullString(pae.ftp_information.login_name);
				paVal.FtpLoginPasswd = ConvertToNotNullString(pae.ftp_information.login_password);
				// Ports are copied only when the serializer's Specified flag is set, so an unset
				// port is not read as 0.
				if (pae.ftp_information.port_numberSpecified)
				{
					paVal.FtpPort = pae.ftp_information.port_number;
				}

				paVal.SmbPath = ConvertToNotNullString(pae.smb_information.file_path);
				paVal.SmbLoginName = ConvertToNotNullString(pae.smb_information.login_name);
				paVal.SmbLoginPasswd = ConvertToNotNullString(pae.smb_information.login_password);
				if (pae.smb_information.port_numberSpecified)
				{
					paVal.SmbPort = pae.smb_information.port_number;
				}

				if ((this.isFaxSupported) && (pae.fax_information != null))
				{
					paVal.SendAddrName = ConvertToNotNullString(pae.fax_information.destination);
					paVal.SendCorpName = ConvertToNotNullString(pae.fax_information.company);
					paVal.SendPostName = ConvertToNotNullString(pae.fax_information.department);
					switch (pae.fax_information.honorific)
					{
						case HONORIFIC_TYPE.Miss:
							paVal.SendKeisyou = (int)VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual.HONORIFIC_TYPE.Mr;
							break;
						case HONORIFIC_TYPE.Mr:
							paVal.SendKeisyou = (int)VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AddressBookIndividual.HONORIFIC_TYPE.Miss;
							break;
						default:
						{
								paVal.SendKeisyou = (int)pae.fax_information.honorific;
								break;
						}
					}
					paVal.FaxSubaddress = ConvertToNotNullString(pae.fax_information.fcode_sub_address);
					paVal.FaxPassword = ConvertToNotNullString(pae.fax_information.fcode_password);
					paVal.FaxCommSpeed = ConvertIntToFaxStartSpeed(pae.fax_information.connection_begining_speed);
					paVal.FaxECM = ConvertON_OFF_TYPEToFaxOnOff(pae.fax_information.ecm);
					paVal.FaxEncryptKeyNumber = pae.fax_information.code_key_id;
					// Encryption is inferred from the key number: any value above 0 means ON, and
					// 0 or less means OFF.
					paVal.FaxEncryption = ((paVal.FaxEncryptKeyNumber > 0) ? IndvPersonalAddressValue.FaxOnOff.ON : IndvPersonalAddressValue.FaxOnOff.OFF);
					paVal.FaxEncryptBoxEnabled = ConvertON_OFF_TYPEToFaxOnOff(pae.fax_information.code_box_setting);
					// Left-padded with zeros to at least four digits: 42 becomes "0042", and 12345
					// stays "12345".
					string boxID = pae.fax_information.code_box_number.ToString();
					while (boxID.Length < 4)
					{
						boxID = "0" + boxID;
					}
					paVal.FaxEncryptBoxID = boxID;
				}

				// The iFax values are converted to local enums; resolution and data size are
				// stored as ints.
				if ((this.isIFaxSupported) && (pae.ifax_information != null))
				{
					paVal.InetFAXMode = ConvertFAX_MODE_TYPEToIFaxMode(pae.ifax_information.mode);
					paVal.InetFAXResolution = (int)ConvertFAX_MODE_TYPEToIFaxResolutionMode(pae.ifax_information.send_resolution);
					paVal.IFaxSendModeType = ConvertSENDINGMODETYPEToIFaxSENDINGMode(pae.ifax_information.sending_mode);
					paVal.InetFAXFileType = ConvertIFAX_IMAGE_FILE_FORMAT_TYPEToIFaxFileFormat(pae.ifax_information.file_format);
					paVal.InetFAXDataSize = (int)ConvertSENDING_SIZE_TYPEToIFaxPaperSize(pae.ifax_information.file_size);
				}
			}
			Logger.LogInformation("IndvAddressBookBRAVALIAController.GetIndvPersonalAddressValueByPERSONAL_ADDRESS_ENTRY(): (2) pav:", paVal);
			return paVal;
		}
		#endregion
	}
}
