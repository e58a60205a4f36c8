namespace VELRITIX.AccessDevice.AddressBookController
{
	using Compat.Memory;
	using VELRITIX.AccessDevice.AddressBookController.Exceptions;
	using VELRITIX.AccessDevice.AddressBookController.BRAVALIA;
	using VELRITIX.AccessDevice.AddressBookController.ModelHandling;
	using VELRITIX.AccessDevice.AddressBookController.Operators;
	using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
	using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Snmp;
	using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
	using VELRITIX.Utility.DomainModel.AddressBook;
	using VELRITIX.Utility.DomainModel.AddressBook.Enums;
	using VELRITIX.Utility.DomainModel.Device;
	using Microsoft.Extensions.Logging;
	using OBROVIK.Utility.DomainModel.TaskManager.Enum;
	using OBROVIK.Utility.Ioc;
	using System;
	using System.Collections;
	using System.Collections.Generic;

	/// <summary>
	/// Represents an address book controller implementation for working with a specific device's model.
	/// </summary>
	public class DeviceAddressBookController : IDeviceAddressBookController
	{
		/// <summary>
		/// The logger resolves from the container on first use, so building the controller before
		/// the container is set up fails only at the first log call.
		/// </summary>
		private static readonly Lazy<ILogger<DeviceAddressBookController>> Log = IoC.Instance().GetLazy<ILogger<DeviceAddressBookController>>();

		private readonly Hashtable parameters;

		/// <summary>
		/// Shared by every instance: each successful constructor overwrites it, so
		/// GetLastOpenDeviceGeneration reports whichever controller was built last, and it stays
		/// null until a constructor gets past the model lookup.
		/// </summary>
		private static AddressBookModel lastOpenedDeviceAddressBookModel;

		private readonly AddressBookModel addressBookModel;
		/// <summary>
		/// Replaced as a whole by ReInitialize, so no caller should keep a reference to the old
		/// operator.
		/// </summary>
		private AddrBookOp addrBook;
		private readonly SecurityOp secure;

		private event OperationResultDelegate operationResultDelegate;

		/// <summary>
		/// Filled from the device by the constructor and refilled by ReInitialize;
		/// GetAvailableEncryptionKeys returns this same list instance, not a copy.
		/// </summary>
		private List<int> availableEnkryptionKeys = new List<int>();

		/// <summary>
		/// Grows with every operation result and is never cleared here, so a long-lived controller
		/// keeps the full history.
		/// </summary>
		private readonly List<SubOperation> results = new List<SubOperation>();

		/// <summary>
		/// Gets a list of all performed operations.
		/// </summary>
		public IList<SubOperation> Results
		{
			get { return this.results; }
		}

		private bool dataChanged = false;
		/// <summary>
		/// Gets or sets the value indicating whether the data was changed.
		/// </summary>
		public bool isDataChanged
		{
			get { return this.dataChanged; }
			set { this.dataChanged = value; }
		}

		/// <summary>
		/// Set by CancelSubmit and checked between records in LoadDataViaCallBack; each load resets
		/// it to false before it starts.
		/// </summary>
		private bool needCancelUpload = false;
		/// <summary>
		/// Nothing here sets this to true, so IsSupportOneTouchKey is always false for this
		/// controller whatever the model says.
		/// </summary>
		private bool isSupportOneTouchKey = false;

		/// <summary>
		/// Initializes a new instance of the <see cref="DeviceAddressBookController" /> class.
		/// </summary>
		/// <param name="parameters">The parameters.</param>
		/// <param name="pBasedModelName">The Based model name.</param>
		/// <param name="credentials">The credentials.</param>
		public DeviceAddressBookController(Hashtable parameters, string pBasedModelName, string[] credentials)
		{
			this.parameters = parameters;
			var modelHandler = ModelHandling.ModelHandler.GetModelHandler();
			// The static field is set before the null check, so an unsupported model leaves it
			// null for later calls to GetLastOpenDeviceGeneration.
			lastOpenedDeviceAddressBookModel = this.addressBookModel = modelHandler.GetAddressBookModelGroupHandler().GetABModel(pBasedModelName);
			if (this.addressBookModel == null)
			{
				Log.Value.LogError("DeviceAddressBookController.DeviceAddressBookController(): Cannot find model, possible this model does not support AddressBook");
				throw new GenericControllerException("Device " + pBasedModelName + " does not support address book", OperationStatusInfo.UNSUPPORTED_FUNCTION);
			}

			// The security operator needs a target before any lock check, so InitOperator must
			// follow its creation and come before CheckAlreadyUsing.
			this.secure = new SecurityOp(credentials, this);
			this.InitOperator(this.secure, parameters);

			// checking Address Book is already using only one instance of DeviceAddressBookController there
			this.CheckAlreadyUsing();

			if (!this.secure.UnlockSecurity())
			{
				throw new AddressBookAuthenticationException(
					"The address book on the device is being modified now by another user. Please try again later.",
					OperationStatusInfo.DEVICE_INTERNAL_ERROR_MANY_USERS);
			}

			// Unlocking can report success without the unlock taking effect, so the state is read
			// back before any edit; a false reading is treated as an authentication failure.
			if (!this.CheckSecurity())
			{
				throw new AddressBookAuthenticationException(
					"Authentication failed. Verify the User list user name and password in Communication Settings and try again.",
					OperationStatusInfo.AUTHENTICATION_FAILED);
			}

			// The book is locked again before loading starts, so the device is not left unlocked
			// while the initial load runs.
			this.secure.LockSecurity();

			this.addrBook = new AddrBookOp(this.secure, this);
			// The model must be assigned before InitMBR and InitialLoad, which run against it.
			this.addrBook.Model = this.GetModel();
			this.InitOperator(this.addrBook, parameters);

			// InitMBR comes before InitialLoad; ReInitialize keeps the same order.
			this.addrBook.InitMBR();

			this.addrBook.InitialLoad();
			// The keys are read after the load, so they match the book state that was just loaded.
			this.availableEnkryptionKeys = this.addrBook.GetAvailableEnkryptionKeys();
		}

		/// <summary>
		/// Gets an instance of the <see cref="IDeviceAddressBookController"/>,
		/// which is suitable for working with a specific device.
		/// </summary>
		/// <param name="snmpParams">An instance of the <see cref="SnmpParams"/>, which contains all necessary parameters for creating of the <see cref="IDeviceAddressBookController"/>.</param>
		/// <param name="modelName">The device model name.</param>
		/// <param name="credentials">The device log on credentials.<br />
		/// Array, which contains the following elements:<br />
		/// <see cref="String" /> - Account name to log on to the device<br />
		/// <see cref="String" /> - Password that corresponds to the specified User Name</param>
		/// <returns>A new instance of the <see cref="IDeviceAddressBookController"/> interface</returns>
		/// <exception cref="ArgumentException">
		/// <paramref name="snmpParams"/> cannot be <see langword="null" />
		/// </exception>
		/// <exception cref="AddressBookControllerException">
		/// Address book controller exception thrown when the credentials are invalid<br />
		/// </exception>
		private static IDeviceAddressBookController GetController(SnmpParams snmpParams, string modelName, string[] credentials)
		{
			Log.Value.LogDebug("DeviceAddressBookController.GetController(): Started");

			if (snmpParams == null)
			{
				throw new ArgumentNullException(nameof(snmpParams));
			}

			// An empty name is reported as an unsupported model, not as an argument error, and the
			// message then shows an empty model name.
			if (modelName == null || modelName.Equals(string.Empty))
			{
				throw new GenericControllerException("Device " + modelName + " does not support address book", OperationStatusInfo.UNSUPPORTED_FUNCTION);
			}

			// Exactly two entries, a user name and a password; any other length is rejected before
			// the device is contacted.
			if (credentials == null || credentials.Length != 2)
			{
				throw new AddressBookControllerException(
					"Invalid credentials. Cannot unlock Address Book using these credentials.",
					OperationStatusInfo.INVALID_DEVICE_CREDENTIALS);
			}

			Log.Value.LogInformation("DeviceAddressBookController.GetController(): Model name = {0}", modelName);
			Log.Value.LogInformation("DeviceAddressBookController.GetController(): Snmp parameters:", snmpParams);
			return new DeviceAddressBookController(snmpParams.ToHashtable(), modelName, credentials);
		}

		/// <summary>
		/// Gets an instance of the <see cref="IDeviceAddressBookController"/>,
		/// which is suitable for working with a specific device.
		/// </summary>
		/// <param name="snmpParams">An instance of the <see cref="SnmpParams"/>, which contains all necessary parameters for creating of the <see cref="IDeviceAddressBookController"/>.</param>
		/// <param name="adaptorParams">Adaptor parameters</param>
		/// <param name="basedModelName">The device model name.</param>
		/// <param name="credentials">(Optional) The device log on credentials.<br />
		/// <see langword="null" /> - This method will ask a user to enter a user name and password for log on<br />
		/// Array, which contains the following elements:<br />
		/// <see cref="System.String" /> - Account name to log on to the device<br />
		/// <see cref="System.String" /> - Password that corresponds to the specified User Name</param>
		/// <returns>A new instance of the <see cref="IDeviceAddressBookController"/> interface</returns>
		public static IDeviceAddressBookController GetNecessaryController(
				SnmpParams snmpParams,
				AdaptorParams adaptorParams,
				string basedModelName,
				string[] credentials)
		{
			// Devices whose system version reports the address book feature go to the BRAVALIA
			// controller; all others use this class.
			bool isDeviceSupportBRAVALIA = adaptorParams.AdaptorSoapParams.CheckSystemVersion(SoapParams.FeatureList.AddressBook);
			IDeviceAddressBookController controller = null;

			try
			{
				if (isDeviceSupportBRAVALIA)
				{
					controller = DeviceAddressBookBRAVALIAController.GetController(snmpParams, basedModelName, credentials, adaptorParams);
				}
				else
				{
					controller = GetController(snmpParams, basedModelName, credentials);
				}
			}
			catch (Exception ex)
			{
				Log.Value.LogDebug($"Cannot create DeviceAddressBookController, exception was thrown: {ex}");
				// Rethrowing the caught variable resets the stack trace to this point; the full
				// original trace is still written in the debug log just above.
				throw ex;
			}

			return controller;
		}

		/// <summary>
		/// Gets an instance of the <see cref="IDeviceAddressBookController"/>,
		/// which is suitable for working with a specific device.
		/// </summary>
		/// <param name="deviceAdaptorParams">Device adaptor parameters.</param>
		/// <param name="adaptorParams">The adaptor parameters.</param>
		/// <returns>A new instance of the <see cref="IDeviceAddressBookController"/> interface</returns>
		public static IDeviceAddressBookController GetNecessaryController(
				DeviceAdaptorParams deviceAdaptorParams,
				AdaptorParams adaptorParams)
		{
			var snmp = adaptorParams.AdaptorSnmpParams;
			var model = deviceAdaptorParams.BaseModelName;
			// The two-element order, user name then password, is what GetController's length check
			// and SecurityOp expect.
			string[] credentials =
			{
				deviceAdaptorParams.LoginUserName,
				deviceAdaptorParams.LoginPassword
			};

			return DeviceAddressBookController.GetNecessaryController(snmp, adaptorParams, model, credentials);
		}

		/// <summary>
		/// Check whether model supported
		/// </summary>
		/// <param name="modelName">Device model name</param>
		/// <returns></returns>
		public static bool CheckSupportedModel(string modelName)
		{
			Log.Value.LogDebug("DeviceAddressBookController.CheckSupportedModel(): Started");
			var modelHandler = ModelHandling.ModelHandler.GetModelHandler();
			return modelHandler.GetAddressBookModelGroupHandler().CheckModel(modelName);
		}

		/// <summary>
		/// Get Address Book model by model name
		/// </summary>
		/// <param name="pBasedModelName">Based model name</param>
		/// <returns></returns>
		public static AddressBookModel GetAddresBookModel(string pBasedModelName)
		{
			Log.Value.LogDebug("DeviceAddressBookController.GetAddresBookModel(): Started");
			var modelHandler = ModelHandling.ModelHandler.GetModelHandler();
			return modelHandler.GetAddressBookModelGroupHandler().GetABModel(pBasedModelName);
		}

		/// <summary>
		/// Get Address Book device generation
		/// </summary>
		/// <returns></returns>
		public static AddressBookModel.DeviceGenerations GetLastOpenDeviceGeneration()
		{
			// Throws NullReferenceException if no controller has yet been built with a supported
			// model.
			return lastOpenedDeviceAddressBookModel.DeviceGeneration;
		}

		/// <summary>
		/// Re-initialize DeviceAddressBookController. This function should be call when changed address book not via this controller
		/// </summary>
		public void ReInitialize()
		{
			Log.Value.LogDebug("DeviceAddressBookController.ReInitialize(): Started");

			// Builds a new operator against the existing security session and parameters, so the
			// login is not repeated; only the book data is reloaded.
			this.addrBook = new AddrBookOp(this.secure, this);
			this.addrBook.Model = this.GetModel();
			this.InitOperator(this.addrBook, this.parameters);

			this.addrBook.InitMBR();

			this.addrBook.InitialLoad();
			this.availableEnkryptionKeys = this.addrBook.GetAvailableEnkryptionKeys();
		}

		/// <summary>
		/// Returns address book model
		/// </summary>
		/// <returns></returns>
		public AddressBookModel GetModel()
		{
			return this.addressBookModel;
		}

		/// <summary>
		/// Returns device generation
		/// </summary>
		/// <returns></returns>
		public AddressBookModel.DeviceGenerations GetDeviceGeneration()
		{
			return this.addressBookModel.DeviceGeneration;
		}

		/// <summary>
		/// Gets a number of the personal contacts saved on the device.
		/// </summary>
		/// <returns>Personal contacts count</returns>
		public int GetPersonalRecordsCount()
		{
			return this.addrBook.GetPersonRecordsCount();
		}

		/// <summary>
		/// Gets a number of the group contacts saved on the device.
		/// </summary>
		/// <returns>Group contacts count</returns>
		public int GetGroupRecordsCount()
		{
			return this.addrBook.GetGroupRecordsCount();
		}

		/// <summary>
		/// Gets a number of the personal contacts saved on the device.
		/// </summary>
		/// <returns>Personal contacts count</returns>
		public int GetPersonalRecordsCountFromDevice()
		{
			return this.addrBook.GetPersonRecordsCount();
		}

		/// <summary>
		/// Gets a number of the group contacts saved on the device.
		/// </summary>
		/// <returns>Group contacts count</returns>
		public int GetGroupRecordsCountFromDevice()
		{
			return this.addrBook.GetGroupRecordsCount();
		}

		/// <summary>
		/// Gets a value of the personal TOC record.
		/// </summary>
		/// <param name="index">Record index</param>
		/// <returns>Personal contacts info</returns>
		public PersonalAddressValue GetPersonalTOCRecord(int index)
		{
			return this.addrBook.GetPersonTOCByIndex(index);
		}

		/// <summary>
		/// Gets a value of the group TOC record.
		/// </summary>
		/// <param name="index">Record index</param>
		/// <returns>Group contacts info</returns>
		public GroupAddressValue GetGroupTOCRecord(int index)
		{
			return this.addrBook.GetGroupTOCByIndex(index);
		}

		/// <summary>
		/// Gets a value of the personal TOC record.
		/// </summary>
		/// <param name="id">Record index</param>
		/// <returns>Personal contacts info</returns>
		public PersonalAddressValue GetPersonalRecord(int id)
		{
			return this.addrBook.GetPersonAddress(id);
		}

		/// <summary>
		/// Gets a value of the group TOC record.
		/// </summary>
		/// <param name="id">Record index</param>
		/// <returns>Group contacts info</returns>
		public GroupAddressValue GetGroupRecord(int id)
		{
			return this.addrBook.GetGroupAddress(id);
		}

		/// <summary>
		/// Add a new <see cref="PersonalAddressValue"/>.
		/// </summary>
		/// <param name="person"></param>
		/// <returns>Id of newly created address</returns>
		public int AddPersonalRecord(PersonalAddressValue person)
		{
			Log.Value.LogDebug("DeviceAddressBookController.AddPersonalRecord(): Started");
			DateTime start = DateTime.Now;

			DateTime end;
			int id = -1;
			// The result is keyed by SubmittedId rather than Id, because a new record has no
			// device id yet.
			var description = new OperationResultDescription(person.SubmittedId, person.DisplayName, OperationResult.OK, string.Empty);
			try
			{
				// Length is checked before any device call, so an over-long field never unlocks
				// the book; it is reported as a generic failure.
				if (!this.CheckDataLength(person))
				{
					throw new AddressBookAuthenticationException("Cannot add contact. Unknown error.", OperationStatusInfo.E_FAILURE);
				}

				// Every edit follows the same steps: refuse if already unlocked, unlock, confirm
				// the unlock, edit, then always lock again in finally.
				this.CheckAlreadyUsing();

				if (!this.secure.UnlockSecurity())
				{
					throw new AddressBookAuthenticationException(
						"The address book on the device is being modified now by another user. Please try again later.",
						OperationStatusInfo.DEVICE_INTERNAL_ERROR_MANY_USERS);
				}

				try
				{
					bool chk = this.CheckSecurity();

					// This builds a DateTime from the elapsed ticks, so Second and Millisecond
					// show the elapsed time modulo one minute; for example, 61.5 seconds logs as
					// 1:500.
					end = new DateTime(DateTime.Now.Ticks - start.Ticks);
					Log.Value.LogInformation("DeviceAddressBookController.AddPersonalRecord(): Point #1: {0}:{1}", end.Second, end.Millisecond);

					if (chk)
					{
						// The capacity limit applies only to new records, those with a negative
						// Id; a record with an Id can be written even when the book is full.
						if (this.GetPersonalRecordsCount() >= this.addressBookModel.MaxPersons && person.Id < 0)
						{
							throw new AddressBookControllerException(
								string.Format("The maximum number of {0} contacts has been reached.", this.addressBookModel.MaxPersons),
								OperationStatusInfo.DEVICE_MEMORY_OUT);
						}

						// Ids are checked against the combined limit. For example, with 100
						// persons and 20 groups, ids up to 120 pass and 121 is refused.
						if (person.Id > this.addressBookModel.MaxGroups + this.addressBookModel.MaxPersons)
						{
							Log.Value.LogWarning("DeviceAddressBookController.AddPersonalRecord(): Personal number is: '{0}', but maximum is '{1}'", person.Id, this.addressBookModel.MaxGroups + this.addressBookModel.MaxPersons);

							throw new AddressBookControllerException(
								string.Format("The maximum number of {0} contacts has been reached.", this.addressBookModel.MaxPersons),
								OperationStatusInfo.DEVICE_MEMORY_OUT);
						}

						id = this.addrBook.AddPersonAddress(person);
					}
					else
					{
						throw new AddressBookAuthenticationException(
							"Authentication failed. Verify the User list user name and password in Communication Settings and try again.",
							OperationStatusInfo.AUTHENTICATION_FAILED);
					}
				}
				finally
				{
					// Runs even when the authentication check fails, so a failed edit still
					// relocks the book.
					this.secure.LockSecurity();
				}
			}
			catch (Exception ex)
			{
				Log.Value.LogError($"DeviceAddressBookController.AddPersonalRecord(): Exception caught: {ex}");
				description.SetException(ex);
			}

			end = new DateTime(DateTime.Now.Ticks - start.Ticks);
			Log.Value.LogInformation("DeviceAddressBookController.AddPersonalRecord(): Point #2: {0}:{1}", end.Second, end.Millisecond);

			// The event fires on both success and failure; listeners must read the description to
			// tell them apart.
			this.RaiseOperationResultEvent(new GroupOperationResultDescription(OperationType.AddContact, description));

			return id;
		}

		/// <summary>
		/// Edit the <see cref="PersonalAddressValue"/> for the given person id.
		/// </summary>
		/// <param name="person"></param>
		/// <exception cref="AddressBookControllerException">
		/// Address book controller exception thrown when Address Book is not opened, already in use by another user, or unsupported function<br />
		/// <see cref="OperationStatusInfo"/> - possible values: E_FAILURE, UNSUPPORTED_FUNCTION, DEVICE_INTERNAL_ERROR_MANY_USERS, DEVICE_FAULT<br />
		/// </exception>
		/// <exception cref="AddressBookAuthenticationException">
		/// Address book authentication exception thrown when Address Book was not unlocked before<br />
		/// <see cref="OperationStatusInfo"/> - possible values: INVALID_DEVICE_CREDENTIALS<br />
		/// </exception>
		/// <exception cref="HttpAuthenticationException">
		/// Http authentication exception thrown when Http authentication is failed<br />
		/// <see cref="OperationStatusInfo"/> - possible values: AUTHENTICATION_FAILED
		/// </exception>
		public void EditPersonalRecord(PersonalAddressValue person)
		{
			Log.Value.LogDebug("DeviceAddressBookController.EditPersonalRecord(): Started");
			var description = new OperationResultDescription(person.Id, person.DisplayName, OperationResult.OK, string.Empty);
			try
			{
				this.CheckAlreadyUsing();

				if (!this.secure.UnlockSecurity())
				{
					throw new AddressBookAuthenticationException(
						"The address book on the device is being modified now by another user. Please try again later.",
						OperationStatusInfo.DEVICE_INTERNAL_ERROR_MANY_USERS);
				}

				try
				{
					if (this.CheckSecurity())
					{
						this.addrBook.SetPersonAddress(person);
					}
					else
					{
						throw new AddressBookAuthenticationException(
							"Authentication failed. Verify the User list user name and password in Communication Settings and try again.",
							OperationStatusInfo.AUTHENTICATION_FAILED);
					}
				}
				finally
				{
					this.secure.LockSecurity();
				}
			}
			catch (Exception ex)
			{
				Log.Value.LogError("DeviceAddressBookController.EditPersonalRecord(): Exception caught:", ex);
				description.SetException(ex);
			}

			this.RaiseOperationResultEvent(new GroupOperationResultDescription(OperationType.EditContact, description));
		}

		/// <summary>
		/// Remove a record for the given person id.
		/// </summary>
		/// <param name="id"></param>
		/// <exception cref="AddressBookControllerException">
		/// Address book controller exception thrown when Address Book is not opened, already in use by another user, or unsupported function<br />
		/// <see cref="OperationStatusInfo"/> - possible values: E_FAILURE, UNSUPPORTED_FUNCTION, DEVICE_INTERNAL_ERROR_MANY_USERS, DEVICE_FAULT<br />
		/// </exception>
		/// <exception cref="AddressBookAuthenticationException">
		/// Address book authentication exception thrown when Address Book was not unlocked before<br />
		/// <see cref="OperationStatusInfo"/> - possible values: INVALID_DEVICE_CREDENTIALS<br />
		/// </exception>
		/// <exception cref="HttpAuthenticationException">
		/// Http authentication exception thrown when Http authentication is failed<br />
		/// <see cref="OperationStatusInfo"/> - possible values: AUTHENTICATION_FAILED
		/// </exception>
		public void RemovePersonalRecord(int id)
		{
			Log.Value.LogDebug("DeviceAddressBookController.RemovePersonalRecord(): Started");
			// Deletions carry only the id, with no display name.
			var description = new OperationResultDescription(id, OperationResult.OK, string.Empty);
			try
			{
				this.CheckAlreadyUsing();

				if (!this.secure.UnlockSecurity())
				{
					throw new AddressBookAuthenticationException(
						"The address book on the device is being modified now by another user. Please try again later.",
						OperationStatusInfo.DEVICE_INTERNAL_ERROR_MANY_USERS);
				}

				try
				{
					if (this.CheckSecurity())
					{
						this.addrBook.DeletePersonAddress(id);
					}
					else
					{
						throw new VELRITIX.AccessDevice.AddressBookController.Exceptions.AddressBookAuthenticationException(
							"Authentication failed. Verify the User list user name and password in Communication Settings and try again.",
							OperationStatusInfo.AUTHENTICATION_FAILED);
					}
				}
				finally
				{
					this.secure.LockSecurity();
				}
			}
			catch (Exception ex)
			{
				Log.Value.LogDebug("DeviceAddressBookController.RemovePersonalRecord(): Exception caught:", ex);
				description.SetException(ex);
			}

			this.RaiseOperationResultEvent(new GroupOperationResultDescription(OperationType.DeleteContact, description));
		}

		/// <summary>
		/// Add a new <see cref="GroupAddressValue"/>.
		/// </summary>
		/// <param name="group"></param>
		/// <returns>Id of newly created address</returns>
		public int AddGroupRecord(GroupAddressValue group)
		{
			Log.Value.LogDebug("DeviceAddressBookController.AddGroupRecord(): Started");
			int id = -1;
			var description = new OperationResultDescription(group.SubmittedId, group.DisplayName, OperationResult.OK, string.Empty);

			try
			{
				if (!this.CheckDataLength(group))
				{
					// Any over-long group name is reported as an address already in use, not as a
					// length error.
					throw new AddressBookAuthenticationException("Cannot add group. Number {0} already in use.", OperationStatusInfo.ADDRESS_ALREADY_IN_USE);
				}

				this.CheckAlreadyUsing();

				if (!this.secure.UnlockSecurity())
				{
					throw new AddressBookAuthenticationException(
						"The address book on the device is being modified now by another user. Please try again later.",
						OperationStatusInfo.DEVICE_INTERNAL_ERROR_MANY_USERS);
				}

				try
				{
					if (this.CheckSecurity())
					{
						// As with persons, the group limit applies only when Id is negative, that
						// is, when the group is new.
						if (this.GetGroupRecordsCount() >= this.addressBookModel.MaxGroups && group.Id < 0)
						{
							throw new AddressBookControllerException(
								string.Format("The maximum number of {0} groups has been reached.", this.addressBookModel.MaxGroups),
								OperationStatusInfo.DEVICE_EDIT_GROUPS_OUT_OF_MEMORY);
						}

						if (group.Id > this.addressBookModel.MaxGroups + this.addressBookModel.MaxPersons)
						{
							Log.Value.LogDebug("DeviceAddressBookController.AddGroupRecord: Group number is: \"{0}\", but maximum is \"{1}\".", group.Id, this.addressBookModel.MaxGroups + this.addressBookModel.MaxPersons);
							throw new AddressBookControllerException(
								string.Format("The group number value is exceeded (maximum allowed number is {0})", this.addressBookModel.MaxGroups + this.addressBookModel.MaxPersons),
								OperationStatusInfo.DEVICE_EDIT_GROUPS_OUT_OF_MEMORY);
						}

						id = this.addrBook.AddGroupAddress(group);
					}
					else
					{
						throw new AddressBookAuthenticationException(
							"Authentication failed. Verify the User list user name and password in Communication Settings and try again.",
							OperationStatusInfo.AUTHENTICATION_FAILED);
					}
				}
				finally
				{
					this.secure.LockSecurity();
				}
			}
			catch (Exception ex)
			{
				Log.Value.LogError("DeviceAddressBookController.AddGroupRecord(): Exception caught:", ex);
				description.SetException(ex);
			}

			this.RaiseOperationResultEvent(new GroupOperationResultDescription(OperationType.AddGroup, description));

			return id;
		}

		/// <summary>
		/// Edit the <see cref="GroupAddressValue"/> for the given group id.
		/// </summary>
		/// <param name="group"></param>
		/// <exception cref="AddressBookControllerException">
		/// Address book controller exception thrown when Address Book is not opened, already in use by another user, or unsupported function<br />
		/// <see cref="OperationStatusInfo"/> - possible values: E_FAILURE, UNSUPPORTED_FUNCTION, DEVICE_INTERNAL_ERROR_MANY_USERS, DEVICE_FAULT<br />
		/// </exception>
		/// <exception cref="AddressBookAuthenticationException">
		/// Address book authentication exception thrown when Address Book was not unlocked before<br />
		/// <see cref="OperationStatusInfo"/> - possible values: INVALID_DEVICE_CREDENTIALS<br />
		/// </exception>
		/// <exception cref="HttpAuthenticationException">
		/// Http authentication exception thrown when Http authentication is failed<br />
		/// <see cref="OperationStatusInfo"/> - possible values: AUTHENTICATION_FAILED
		/// </exception>
		public void EditGroupRecord(GroupAddressValue group)
		{
			Log.Value.LogDebug("DeviceAddressBookController.EditGroupRecord(): Started");
			var description = new OperationResultDescription(group.Id, group.DisplayName, OperationResult.OK, string.Empty);
			try
			{
				this.CheckAlreadyUsing();

				if (!this.secure.UnlockSecurity())
				{
					throw new AddressBookAuthenticationException(
						"The address book on the device is being modified now by another user. Please try again later.",
						OperationStatusInfo.DEVICE_INTERNAL_ERROR_MANY_USERS);
				}

				try
				{
					if (this.CheckSecurity())
					{
						if (!this.addrBook.SetGroupAddress(group))
						{
							throw new AddressBookControllerException(
								"Error editing group. Unexpected response from the device.",
								OperationStatusInfo.Failed);
						}
					}
					else
					{
						throw new VELRITIX.AccessDevice.AddressBookController.Exceptions.AddressBookAuthenticationException(
							"Authentication failed. Verify the User list user name and password in Communication Settings and try again.",
							OperationStatusInfo.AUTHENTICATION_FAILED);
					}
				}
				finally
				{
					this.secure.LockSecurity();
				}
			}
			catch (Exception ex)
			{
				Log.Value.LogError("DeviceAddressBookController.EditGroupRecord(): Exception caught:", ex);
				description.SetException(ex);
			}

			this.RaiseOperationResultEvent(new GroupOperationResultDescription(OperationType.EditGroup, description));
		}

		/// <summary>
		/// Remove a record for the given group id.
		/// </summary>
		/// <param name="id">Group id</param>
		/// <exception cref="AddressBookControllerException">
		/// Address book controller exception thrown when Address Book is not opened, already in use by another user, or unsupported function<br />
		/// <see cref="OperationStatusInfo"/> - possible values: E_FAILURE, UNSUPPORTED_FUNCTION, DEVICE_INTERNAL_ERROR_MANY_USERS, DEVICE_FAULT<br />
		/// </exception>
		/// <exception cref="AddressBookAuthenticationException">
		/// Address book authentication exception thrown when Address Book was not unlocked before<br />
		/// <see cref="OperationStatusInfo"/> - possible values: INVALID_DEVICE_CREDENTIALS<br />
		/// </exception>
		/// <exception cref="HttpAuthenticationException">
		/// Http authentication exception thrown when Http authentication is failed<br />
		/// <see cref="OperationStatusInfo"/> - possible values: AUTHENTICATION_FAILED
		/// </exception>
		public void RemoveGroupRecord(int id)
		{
			Log.Value.LogDebug("DeviceAddressBookController.RemoveGroupRecord(): Started");
			var description = new OperationResultDescription(id, OperationResult.OK, string.Empty);
			try
			{
				this.CheckAlreadyUsing();

				if (!this.secure.UnlockSecurity())
				{
					throw new AddressBookAuthenticationException(
						"The address book on the device is being modified now by another user. Please try again later.",
						OperationStatusInfo.DEVICE_INTERNAL_ERROR_MANY_USERS);
				}

				try
				{
					if (this.CheckSecurity())
					{
						this.addrBook.DeleteGroupAddress(id);
					}
					else
					{
						throw new VELRITIX.AccessDevice.AddressBookController.Exceptions.AddressBookAuthenticationException(
							"Authentication failed. Verify the User list user name and password in Communication Settings and try again.",
							OperationStatusInfo.AUTHENTICATION_FAILED);
					}
				}
				finally
				{
					this.secure.LockSecurity();
				}
			}
			catch (Exception ex)
			{
				Log.Value.LogError("DeviceAddressBookController.RemoveGroupRecord(): Exception caught:", ex);
				description.SetException(ex);
			}

			this.RaiseOperationResultEvent(new GroupOperationResultDescription(OperationType.DeleteGroup, description));
		}

		/// <summary>
		/// Asks the device whether to record with a specified number already used in the device book.
		/// </summary>
		/// <param name="number">Number to check</param>
		/// <returns>
		/// <value>true</value> if record with a passed number already exists
		/// </returns>
		/// <exception cref="AddressBookControllerException">
		/// Address book controller exception thrown when Address Book is not opened<br />
		/// <see cref="OperationStatusInfo"/> - possible values: E_FAILURE, DEVICE_FAULT<br />
		/// </exception>
		/// <remarks>
		///  <note>
		///  Generally, the device supports two distinct lists of contacts - List and Programs.<br />
		///  List contacts are stored sequentially using the same record numbers as in the editing panel (from "1" to some limit defined in the device capabilities).<br />
		///  The capacity of List - is the capacity of the address book.<br />
		///  Programs contacts are stored in extended numbers, can not be directly associated with the numbers defined in the device capabilities.<br />
		///  The capacity of the Programs list is not limited (theoretically).<br />
		///  This device allows to use multiple groups of "Programs" contacts - the identifier of the group is a part of the record number. <br />
		///  Practically in the field work we use the advanced method to work with "List" and "Programs".<br />
		///  However, the real implementation of all the functions for logical address book is done for all cases, including working with multiple programs groups.<br />
		///  The list of the indexes for the List groups are limited by the capacity.<br />
		///  The list of the indexes for the Programs is populated on demand during the first call of the function - this is the reason of "64-69"limit for number(actual number + special offset is < 1000000).
		///  </note>
		/// </remarks>
		public bool IsRecordNumberUsed(int number)
		{
			return this.addrBook.IsNumberUsed(number);
		}

		/// <summary>
		/// Clears (deletes) all personal and group records from address book.
		/// </summary>
		/// <exception cref="AddressBookControllerException">
		/// Address book controller exception thrown when Address Book is not opened, already in use by another user, or unsupported function<br />
		/// <see cref="OperationStatusInfo"/> - possible values: E_FAILURE, UNSUPPORTED_FUNCTION, DEVICE_INTERNAL_ERROR_MANY_USERS, DEVICE_FAULT
		/// </exception>
		/// <exception cref="AddressBookAuthenticationException">
		/// Address book authentication exception thrown when Address Book was not unlocked before.<br />
		/// <see cref="OperationStatusInfo"/> - possible values: INVALID_DEVICE_CREDENTIALS
		/// </exception>
		public bool ClearAddressBook()
		{
			Log.Value.LogDebug("DeviceAddressBookController.ClearAddressBook(): Started");
			bool result = false;
			// Id 0 marks a whole-book operation rather than a single record.
			var description = new OperationResultDescription(0, OperationResult.OK, string.Empty);
			try
			{
				this.CheckAlreadyUsing();

				if (!this.secure.UnlockSecurity())
				{
					throw new AddressBookAuthenticationException(
						"The address book on the device is being modified now by another user. Please try again later.",
						OperationStatusInfo.DEVICE_INTERNAL_ERROR_MANY_USERS);
				}

				try
				{
					if (this.CheckSecurity())
					{
						// The return value from ClearAll passes through unchanged; it stays false
						// when any step before it throws.
						result = this.addrBook.ClearAll();
					}
					else
					{
						throw new VELRITIX.AccessDevice.AddressBookController.Exceptions.AddressBookAuthenticationException(
							"Authentication failed. Verify the User list user name and password in Communication Settings and try again.",
							OperationStatusInfo.AUTHENTICATION_FAILED);
					}
				}
				finally
				{
					this.secure.LockSecurity();
				}
			}
			catch (Exception ex)
			{
				Log.Value.LogError("DeviceAddressBookController.ClearAddressBook(): Exception caught:", ex);
				description.SetException(ex);
			}

			this.RaiseOperationResultEvent(new GroupOperationResultDescription(OperationType.Clear, description));
			return result;
		}

		/// <summary>
		/// Gets the IP address of the device.
		/// </summary>
		/// <returns>A <see cref="String" /> containing the IP address of the device</returns>
		public string GetIPAddress()
		{
			string result = string.Empty;
			// Returns an empty string when the parameters hold no "address" key.
			if (this.parameters.ContainsKey("address"))
			{
				result = this.parameters["address"].ToString();
			}

			return result;
		}

		/// <summary>
		/// Unlocks the address book.
		/// </summary>
		public void UnlockSecurity()
		{
			Log.Value.LogDebug("DeviceAddressBookController.UnlockSecurity(): Started");
			// The result from the device is discarded, so callers cannot tell whether the unlock
			// worked.
			this.secure.UnlockSecurity();
		}

		/// <summary>
		/// Locks the address book.
		/// </summary>
		public void LockSecurity()
		{
			Log.Value.LogDebug("DeviceAddressBookController.LockSecurity(): Started");
			this.secure.LockSecurity();
		}

		/// <summary>
		/// Return bool is iFax supported
		/// </summary>
		/// <returns></returns>
		public bool IsIFaxSupported()
		{
			Log.Value.LogDebug("DeviceAddressBookController.IsIFaxSupported(): Started");
			return this.addrBook.IsIFaxSupported;
		}

		/// <summary>
		/// Return bool is fax supported
		/// </summary>
		/// <returns></returns>
		public bool IsFaxSupported()
		{
			Log.Value.LogDebug("DeviceAddressBookController.IsFaxSupported(): Started");
			return this.addrBook.IsFaxSupported;
		}

		/// <summary>
		/// Return bool is Fax Installed
		/// </summary>
		/// <returns></returns>
		public bool IsFaxInstalled()
		{
			Log.Value.LogDebug("DeviceAddressBookController.IsFaxInstalled(): Started");
			return this.addrBook.IsFaxInstalled;
		}

		/// <summary>
		/// Return is Keisyou supported
		/// </summary>
		/// <returns></returns>
		public bool IsKeisyouSupported()
		{
			Log.Value.LogDebug("DeviceAddressBookController.IsKeisyouSupported(): Started");
			return this.addrBook.IsKeisyouSupported;
		}

		/// <summary>
		/// The encryption keys visible in fax destination of group
		/// </summary>
		/// <returns></returns>
		public bool IsFaxEncriptionVisible()
		{
			Log.Value.LogDebug("DeviceAddressBookController.IsFaxEncriptionVisible(): Started");
			return this.addrBook.IsFaxEncriptionVisible;
		}

		/// <summary>
		/// Return available Enkryption Keys
		/// </summary>
		/// <returns></returns>
		public List<int> GetAvailableEncryptionKeys()
		{
			return this.availableEnkryptionKeys;
		}

		/// <summary>
		/// Unlock and apply all changes to address book
		/// </summary>
		public void Submit()
		{
			// Records are written immediately by each add, edit or remove call, so there is
			// nothing here to submit.
			Log.Value.LogDebug("DeviceAddressBookController.Submit(): Started");
		}

		/// <summary>
		/// Cancel unlocking and apply all changes to address book
		/// </summary>
		public void CancelSubmit()
		{
			// Sets the flag only; a load already running stops at the next record, and records
			// already sent to the callback stay delivered.
			this.needCancelUpload = true;
			Log.Value.LogDebug("DeviceAddressBookController.CancelSubmit(): Started");
		}

		/// <summary>
		/// Get unused indexes for personal/group record
		/// </summary>
		/// <param name="isGroup"></param>
		/// <param name="toAdd"></param>
		/// <returns></returns>
		public List<int> GetUnusedIndexes(bool isGroup, bool toAdd)
		{
			return this.addrBook.GetUnusedIndexes(isGroup, toAdd);
		}

		/// <summary>
		/// Main event which covering all operations results
		/// </summary>
		public event OperationResultDelegate OperationResultEvent
		{
			add
			{
				this.operationResultDelegate += value;
			}

			remove
			{
				this.operationResultDelegate -= value;
			}
		}

		/// <summary>
		/// Main logic for loading data
		/// </summary>
		/// <param name="callBack"></param>
		public void LoadDataViaCallBack(OperationResultDelegate callBack)
		{
			try
			{
				// Reloads first so the counts and table-of-contents records reflect changes made
				// outside this controller.
				this.ReInitialize();
				// The book must be locked before the unlock; if the device is already unlocked,
				// the load is refused.
				this.CheckAlreadyUsing();
				if (!this.secure.UnlockSecurity())
				{
					throw new AddressBookAuthenticationException(
						"The address book on the device is being modified now by another user. Please try again later.",
						OperationStatusInfo.DEVICE_INTERNAL_ERROR_MANY_USERS);
				}
			}
			catch (Exception ex)
			{
				Log.Value.LogError("DeviceAddressBookController.LoadDataViaCallBack(): Exception caught:", ex);
				throw;
			}

			try
			{
				this.needCancelUpload = false;
				// Persons and groups share one loop: positions 1 to endPerson are persons, and the
				// rest are groups shifted back by endPerson. For example, with 3 persons and 2
				// groups, i = 4 reads group 1.
				int endPerson = this.GetPersonalRecordsCount();
				int endGroup = endPerson + this.GetGroupRecordsCount();
				for (int i = 0 + 1; i <= endGroup; i++)
				{
					if (this.needCancelUpload)
					{
						break;
					}

					try
					{
						// The book is unlocked again before every record. The unlock result is not
						// checked here.
						this.UnlockSecurity();
						if (i <= endPerson)
						{
							var temp = new OperationResultDescription(this.GetPersonalTOCRecord(i), OperationResult.PersonalAddress);
							if (callBack != null)
							{
								callBack(this, new GroupOperationResultDescription(OperationType.Loading, temp));
							}
						}
						else
						{
							// The OperationResult member name is used as it is declared.
							var temp = new OperationResultDescription(this.GetGroupTOCRecord(i - endPerson), OperationResult.GrpupAddress);
							if (callBack != null)
							{
								callBack(this, new GroupOperationResultDescription(OperationType.Loading, temp));
							}
						}
					}
					catch (Exception ex)
					{
						Log.Value.LogError("DeviceAddressBookController.LoadDataViaCallBack(): Exception caught:", ex);
						throw;
					}
				}
			}
			catch (Exception ex)
			{
				Log.Value.LogError("DeviceAddressBookController.LoadDataViaCallBack(): Exception caught:", ex);
				throw;
			}
			finally
			{
				// Relock errors are logged and swallowed, so they cannot hide an exception from
				// the loop.
				try
				{
					this.LockSecurity();
				}
				catch (Exception ex)
				{
					Log.Value.LogError("DeviceAddressBookController->LoadDataViaCallBack(): Exception caught:", ex);
				}
			}
		}

		/// <summary>
		/// Gets a list of identifiers of all person-specific addresses.
		/// </summary>
		/// <returns>A list of all identifiers of person-specific addresses</returns>
		public List<int> GetContactIds()
		{
			List<int> result = new List<int>();

			int endPerson = this.GetPersonalRecordsCount();
			for (int i = 0 + 1; i <= endPerson; i++)
			{
				// Positions are one-based, which matches GetPersonalTOCRecord.
				int id = this.GetPersonalTOCRecord(i).Id;
				result.Add(id);
			}

			return result;
		}

		/// <summary>
		/// Gets a list of identifiers of all group-specific addresses.
		/// </summary>
		/// <returns>A list of all identifiers of group-specific addresses</returns>
		public List<int> GetGroupIds()
		{
			List<int> result = new List<int>();

			int endGroup = this.GetGroupRecordsCount();
			for (int i = 0 + 1; i <= endGroup; i++)
			{
				int id = this.GetGroupTOCRecord(i).Id;
				result.Add(id);
			}

			return result;
		}

		/// <summary>
		/// Gets a number of the one touch keys saved on the device.
		/// </summary>
		/// <returns>One touch keys count</returns>
		public int GetOneTouchKeysCount()
		{
			Log.Value.LogDebug("DeviceAddressBookController.GetOneTouchKeysCount(): Started");
			// One-touch keys are not handled by this controller; the count is always -1.
			return -1;
		}

		/// <summary>
		/// Gets a number of the one touch keys saved on the device.
		/// </summary>
		/// <returns>One touch keys count</returns>
		public int GetOneTouchKeysCountFromDevice()
		{
			Log.Value.LogDebug("DeviceAddressBookController.GetOneTouchKeysCountFromDevice(): Started");
			return -1;
		}

		/// <summary>
		/// Gets a flag identifying whether "OneTouchKeyads" supported by the adaptor
		/// </summary>
		public bool IsSupportOneTouchKey
		{
			get
			{
				// Both this instance's flag and the model must allow one-touch keys.
				return this.isSupportOneTouchKey && this.addressBookModel.BravaliaModel.IsSupportOneTouchKey;
			}
		}

		/// <summary>
		/// Gets number of the minimum unused one touch key
		/// </summary>
		/// <returns>Number of the minimum unused one touch key</returns>
		public int GetMinimumUnusedNumberForOneTouchKey()
		{
			Log.Value.LogDebug("DeviceAddressBookController.GetMinimumUnusedNumberForOneTouchKey(): Started");
			return -1;
		}

		/// <summary>
		/// Gets list of unused one touch keys numbers.
		/// </summary>
		/// <returns>List of unused one touch keys</returns>
		public List<int> GetUnusedNumbersForOneTouchKey()
		{
			Log.Value.LogDebug("DeviceAddressBookController.GetUnusedNumbersForOneTouchKey(): Started");
			return new List<int>();
		}

		/// <summary>
		/// Add a new <see cref="OneTouchKeyValue"/>.
		/// </summary>
		/// <param name="oneTouchKey"></param>
		/// <returns>Id of newly created one touch key</returns>
		public int AddOneTouchKeyRecord(OneTouchKeyValue oneTouchKey)
		{
			Log.Value.LogDebug("DeviceAddressBookController.AddOneTouchKeyRecord(): Started");
			return -1;
		}

		/// <summary>
		/// Edit the <see cref="OneTouchKeyValue"/> for the given person id.
		/// </summary>
		/// <param name="oneTouchKey"></param>
		public void EditOneTouchKeyRecord(OneTouchKeyValue oneTouchKey)
		{
			Log.Value.LogDebug("DeviceAddressBookController.EditOneTouchKeyRecord(): Started");

			return;
		}

		/// <summary>
		/// Remove a record for the given person id.
		/// </summary>
		/// <param name="id"></param>
		public void RemoveOneTouchKeyRecord(int id)
		{
			Log.Value.LogDebug("DeviceAddressBookController.RemoveOneTouchKeyRecord(): Started");

			return;
		}

		/// <summary>
		/// Gets a value of the one touch key with specified index from collection.
		/// </summary>
		/// <param name="index">Index of the one touch key in collection</param>
		/// <returns>One touch key description</returns>
		public OneTouchKeyValue GetOneTouchKeyRecordByIndex(int index)
		{
			Log.Value.LogDebug("DeviceAddressBookController.GetOneTouchKeyRecordByIndex(): Started");
			return new OneTouchKeyValue();
		}

		/// <summary>
		/// Unlock device address book, save added, edited and removed one touch keys, lock device address book
		/// </summary>
		public void SubmitOneTouchKeys()
		{
			Log.Value.LogDebug("DeviceAddressBookController.SubmitOneTouchKeys(): Started");
			return;
		}

		/// <summary>
		/// Main logic for loading one touch key data
		/// </summary>
		/// <returns>List of one touch keys</returns>
		public IEnumerable<OneTouchKeyValue> LoadOneTouchKeyData()
		{
			Log.Value.LogDebug("DeviceAddressBookController.LoadOneTouchKeyData(): Started");
			return new List<OneTouchKeyValue>();
		}

		/// <summary>
		/// Delete all one touch keys from class collection
		/// </summary>
		/// <returns></returns>
		public bool ClearOneTouchKey()
		{
			Log.Value.LogDebug("DeviceAddressBookController.ClearOneTouchKey(): Started");
			return true;
		}

		/// <summary>
		/// Load one touch keys from the device and reinitialize it into the device address book controller one touch key collection
		/// </summary>
		public void ReInitializeOneTouchKey()
		{
			Log.Value.LogDebug("DeviceAddressBookController.ReInitializeOneTouchKey(): Started");
			return;
		}

		/// <summary>
		/// Check if specified <paramref name="oneTouchKey"/> already exists in collection
		/// </summary>
		/// <param name="oneTouchKey">Record to search in collection</param>
		/// <returns>Bool value <value>true</value> if record already exists, otherwise <value>false</value>.</returns>
		public bool IsAlredyExistOneTouchKey(OneTouchKeyValue oneTouchKey)
		{
			Log.Value.LogDebug("DeviceAddressBookController.IsAlredyExistOneTouchKey(): Started");
			// Always reports a match, so callers will treat every one-touch key as a duplicate.
			return true;
		}

		/// <summary>
		/// Gets list of already used destinations for specified addressId, its will filter <paramref name="addressId"/>
		/// </summary>
		/// <param name="addressId">Address Id which will exclude from results</param>
		/// <returns>Bool value is one touch key already contain specified destination address</returns>
		public List<OneTouchAddressType> GetUsedDestinations(int addressId)
		{
			Log.Value.LogDebug("DeviceAddressBookController.GetUsedDestinations(): Started");
			return new List<OneTouchAddressType>();
		}

		/// <summary>
		/// Check if specified destination address already exist in one touch key, its will filter <paramref name="addressId"/>
		/// </summary>
		/// <param name="addressId">Address Id which will exclude from results</param>
		/// <param name="addressType">Destination address</param>
		/// <returns>Bool value is one touch key already contain specified destination address</returns>
		public bool IsUsedDestination(int addressId, OneTouchAddressType addressType)
		{
			Log.Value.LogDebug("DeviceAddressBookController.IsUsedDestination(): Started");
			// Always reports the destination as used.
			return true;
		}

		/// <summary>
		/// Set adaptor target for Addressbook Paccket Operation.
		/// </summary>
		/// <param name="aOperator">The operator to initialize.</param>
		/// <param name="parameters">Adaptor parameter list.</param>
		private void InitOperator(BaseOp aOperator, Hashtable parameters)
		{
			Log.Value.LogDebug("DeviceAddressBookController.InitOperator(): Started");

			var factory = AdaptorFactory.Instance;
			if (null == factory)
			{
				throw new AddressBookControllerException("Cannot acquire instance of AdaptorFactory", OperationStatusInfo.DEVICE_INTERNAL_ERROR);
			}

			// Every operator, security and book alike, uses the SNMP adaptor; the
			// parameters come from the SNMP settings.
			var targetId = AdaptorFactory.ADAPTOR_TYPES.Snmp.ToString();
			var target = factory.GetTarget(targetId, parameters);

			// The operator cannot reach the device until this target is set.
			aOperator.Target = target;
			Log.Value.LogInformation("DeviceAddressBookController.InitOperator(): Operator successfully inited.");
		}

		/// <summary>
		/// Check if book is already using - throws if device security is already unlocked.
		/// </summary>
		private void CheckAlreadyUsing()
		{
			Log.Value.LogDebug("DeviceAddressBookController.IsBookAlreadyUsing(): Started");
			// An unlocked state at this point is taken to mean another session is editing, because
			// every method here locks again when it finishes.
			bool result = this.CheckSecurity();
			if (result)
			{
				throw new AddressBookAuthenticationException(
					"The address book on the device is being modified now by another user. Please try again later.",
					OperationStatusInfo.DEVICE_INTERNAL_ERROR_MANY_USERS);
			}

			// The logged value is always false here, since a true result has already thrown.
			Log.Value.LogInformation("DeviceAddressBookController.IsBookAlreadyUsing(): Address book is already used: {0}", result);
		}

		/// <summary>
		/// Check if device security is unlocked.
		/// </summary>
		/// <returns>Return true if security is unlocked</returns>
		private bool CheckSecurity()
		{
			Log.Value.LogDebug("DeviceAddressBookController.IsSecurityUnlocked(): Started");
			bool result = this.secure.IsSecurityUnlocked();
			Log.Value.LogInformation("DeviceAddressBookController.IsSecurityUnlocked(): Is security is unlocked = {0}", result);
			return result;
		}

		/// <summary>
		/// Check if data is in allowable range
		/// </summary>
		/// <param name="person"></param>
		/// <returns></returns>
		private bool CheckDataLength(PersonalAddressValue person)
		{
			bool result = true;

			// The name and kana fields are skipped when null. All other fields are read without a
			// null check, so a null field with a limit defined throws NullReferenceException,
			// which the caller records as a failed add.
			result = (person.DisplayName == null || this.addressBookModel.PersonalModel.Name == null ||
				!(person.DisplayName.Length > this.addressBookModel.PersonalModel.Name.Length)) && result;

			result = (person.DisplayNameKana == null || this.addressBookModel.PersonalModel.Subname == null ||
				!(person.DisplayNameKana.Length > this.addressBookModel.PersonalModel.Subname.Length)) && result;

			result = (this.addressBookModel.PersonalModel.Company == null ||
				!(person.SendCorpName.Length > this.addressBookModel.PersonalModel.Company.Length)) && result;

			result = (this.addressBookModel.PersonalModel.Recipient == null ||
				!(person.SendAddrName.Length > this.addressBookModel.PersonalModel.Recipient.Length)) && result;

			result = (this.addressBookModel.PersonalModel.Department == null ||
				!(person.SendPostName.Length > this.addressBookModel.PersonalModel.Department.Length)) && result;

			result = (this.addressBookModel.PersonalModel.Email == null ||
				!(person.MailAddress.Length > this.addressBookModel.PersonalModel.Email.Length)) && result;

			result = (this.addressBookModel.PersonalModel.FtpHostname == null ||
				!(person.FtpHostName.Length > this.addressBookModel.PersonalModel.FtpHostname.Length)) && result;

			result = (this.addressBookModel.PersonalModel.FtpPath == null ||
				!(person.FtpPath.Length > this.addressBookModel.PersonalModel.FtpPath.Length)) && result;

			result = (this.addressBookModel.PersonalModel.FtpLogin == null ||
				!(person.FtpLoginName.Length > this.addressBookModel.PersonalModel.FtpLogin.Length)) && result;

			result = (this.addressBookModel.PersonalModel.FtpPassword == null ||
				!(person.FtpLoginPasswd.Length > this.addressBookModel.PersonalModel.FtpPassword.Length)) && result;

			result = (this.addressBookModel.PersonalModel.SmbHostname == null ||
				!(person.SmbHostName.Length > this.addressBookModel.PersonalModel.SmbHostname.Length)) && result;

			result = (this.addressBookModel.PersonalModel.SmbLogin == null ||
				!(person.SmbLoginName.Length > this.addressBookModel.PersonalModel.SmbLogin.Length)) && result;

			result = (this.addressBookModel.PersonalModel.SmbPassword == null ||
				!(person.SmbLoginPasswd.Length > this.addressBookModel.PersonalModel.SmbPassword.Length)) && result;

			result = (this.addressBookModel.PersonalModel.SmbPath == null ||
				!(person.SmbPath.Length > this.addressBookModel.PersonalModel.SmbPath.Length)) && result;

			result = (this.addressBookModel.PersonalModel.FaxNumber == null ||
				!(person.FaxNumber.Length > this.addressBookModel.PersonalModel.FaxNumber.Length)) && result;

			result = (this.addressBookModel.PersonalModel.FaxPassword == null ||
				!(person.FaxPassword.Length > this.addressBookModel.PersonalModel.FaxPassword.Length)) && result;

			result = (this.addressBookModel.PersonalModel.FaxSubaddress == null ||
				!(person.FaxSubaddress.Length > this.addressBookModel.PersonalModel.FaxSubaddress.Length)) && result;

			result = (this.addressBookModel.PersonalModel.IFaxAddress == null ||
				!(person.InetFAXAddr.Length > this.addressBookModel.PersonalModel.IFaxAddress.Length)) && result;

			return result;
		}

		/// <summary>
		/// Check if data is in range
		/// </summary>
		/// <param name="group"></param>
		/// <returns></returns>
		private bool CheckDataLength(GroupAddressValue group)
		{
			bool result = true;

			// Null names count as empty, so they always pass.
			string groupDisplayName = group.DisplayName ?? string.Empty;
			string groupDisplayNameKana = group.DisplayNameKana ?? string.Empty;

			result = (this.addressBookModel.GroupModel.Name == null ||
				!(groupDisplayName.Length > this.addressBookModel.GroupModel.Name.Length)) && result;

			result = (this.addressBookModel.GroupModel.Subname == null ||
				!(groupDisplayNameKana.Length > this.addressBookModel.GroupModel.Subname.Length)) && result;

			return result;
		}

		/// <summary>
		/// Call the callback function to handle the results of the operation.
		/// </summary>
		/// <param name="groupDesc">Describes how <see cref="GroupOperationResultDescription"/> ended.</param>
		private void RaiseOperationResultEvent(GroupOperationResultDescription groupDesc)
		{
			// The history is updated before listeners run, so a handler that reads Results already
			// sees this operation.
			this.results.AddRange(OperationHelper.GetSubOperations(groupDesc));
			// A listener that throws propagates out of the public method, after the book has
			// already been locked again.
			this.operationResultDelegate?.Invoke(this, groupDesc);
		}
	}
}
