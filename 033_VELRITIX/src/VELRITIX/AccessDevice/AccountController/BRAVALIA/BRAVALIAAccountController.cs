/*
 * Manages accounting on one device through two SOAP services: an account-management service and a
 * device-setting service. SNMPAccountController supplies account counts, fax ports, media lists
 * and the Japan metric flag. The constructor builds both service proxies, then logs in and
 * straight out again, so the account methods need UnlockSecurity to put a user token on the
 * proxies first. Account lists are read through a device-side enumeration that is polled page by
 * page, while adds, edits and deletes go out in batches of 20. Each batch raises an
 * ACCOUNT_CONTROLLER_RESULT event, and the bulk calls stop on an ACCOUNT_CONTROLLER_CANCLE_EVENT
 * carrying this device's address. Device values and the local enumerations are translated in both
 * directions, and counters the device does not report are derived from those it does.
 */
namespace VELRITIX.AccessDevice.AccountController.BRAVALIA
{
	using AccountControllerLegacy;
	using VELRITIX.AccessDevice.AccountController.Exceptions;
	using VELRITIX.AccessDevice.AccountController.ModelHandling;
	using VELRITIX.AccessDevice.AccountController.SNMP;
	using VELRITIX.AccessDevice.DeviceController.Core.Adaptors;
	using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
	using VELRITIX.AccessDevice.DeviceController.Core.Services.Messaging;
	using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
	using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement;
	using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
	using VELRITIX.AccessDevice.DeviceController.LoginController;
	using VELRITIX.Utility.DomainModel.JobAccounting.Values;
	using OBROVIK.Utility.DomainModel.Exceptions;
	using OBROVIK.Utility.DomainModel.TaskManager.Enum;
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Threading;
	using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement.RESULT_CODE_TYPE;
	using SystemSettingResultCode = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings.RESULT_CODE_TYPE;
	using ON_OFF_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement.ON_OFF_TYPE;

	/// <summary>
	/// This class describes Accounting manager tasks for BRAVALIA protocol.
	/// </summary>
	public class BRAVALIAAccountController : AccountController
	{
		/// <summary>
		/// AccountManagementService object. It uses for all accounting tasks.
		/// </summary>
		AccountManagementService service;

		/// <summary>
		/// Proxy for the device-setting SOAP service, used here only for the job accounting mode
		/// inside the system settings. It stays null when its creation fails in StartService. The
		/// settings reads and writes that use it sit inside try blocks that log the failure and
		/// carry on without it.
		/// </summary>
		DeviceSettingService deviceService;

		/// <summary>
		/// The last gotten account list.
		/// </summary>
		ACCOUNT_INFORMATION_ENTRY[] getListResponse;

		/// <summary>
		/// AdaptorParams object
		/// </summary>
		private readonly AdaptorParams adaptorParams;

		/// <summary>
		/// Holds the value GetModelInfo returned during construction, which is the inherited
		/// accountMdoel at that moment. It supplies IsMFP, Caption, MaxAccount and MediaCounters
		/// when requests are built and when AddAccounts checks the remaining capacity.
		/// </summary>
		private readonly AccountModel modelInf;

		/// <summary>
		/// SoapParams object
		/// </summary>
		private readonly SoapParams soapSoapParams;

		/// <summary>
		/// IP Address of the device
		/// </summary>
		private readonly string ipAddress;

		/// <summary>
		/// ID of the device
		/// </summary>
		private readonly string deviceID;

		/// <summary>
		/// Number of media counters
		/// </summary>
		private const int MEDIA_COUNT = 5;

		/// <summary>
		/// Wait a while to get account information
		/// </summary>
		protected const int waitForAWhileConst = 1000;

		/// <summary>
		/// Min connection time
		/// </summary>
		protected const int minTimeOut = 30000;

		//Number of accounts sent in one request
		private const int ADD_ACCOUNT_VALUE = 20;

		/// <summary>
		/// LoginController object
		/// </summary>
		private ILoginController loginController;

		/// <summary>
		/// Create a BRAVALIAAccountController.
		/// </summary>
		/// <param name="adaptorParams">AdaptorParams object</param>
		internal static BRAVALIAAccountController Create(AdaptorParams adaptorParams, string deviceId, string mfpAddress)
		{
			// The constructor is private, so code outside the class can only build an instance
			// here. mfpAddress becomes ipAddress, which is used for every SNMP controller this
			// class creates. It is also the device id compared in cancel events and placed in
			// result events.
			return new BRAVALIAAccountController(adaptorParams, deviceId, mfpAddress);
		}
		/// <summary>
		/// Constructor. Accept AdaptorParams object, start the service and set the timeout.
		/// </summary>
		/// <param name="adaptorParams">AdaptorParams object</param>
		private BRAVALIAAccountController(AdaptorParams adaptorParams, string deviceId, string mfpAddress)
			: base(adaptorParams, deviceId)
		{
			// The fields are stored before StartService runs, because StartService reads
			// soapSoapParams for the service address and timeout, and Login needs loginController.
			this.adaptorParams = adaptorParams;
			this.soapSoapParams = adaptorParams.AdaptorSoapParams;
			this.deviceID = deviceId;
			this.ipAddress = mfpAddress;

			// The login controller does the real login and logout that Login and Logout below
			// delegate to. It must exist before StartService, which logs in once.
			this.loginController = LoginController.GetLoginController(adaptorParams, deviceId, string.Empty);
			// The model is read before StartService, so it does not depend on the SOAP proxies.
			this.modelInf = GetModelInfo();

			LogWriter.LogDebug("Constructor of BRAVALIAAccountController called.");

			//start service and login
			this.StartService();

			//set timeout to gettimeout client
			this.service.Timeout = this.soapSoapParams.SoapTimeout;

			// StartService has already applied SoapTimeout. Here the account proxy gets it again
			// and is raised to a floor of minTimeOut, 30000 ms. For example, a SoapTimeout of
			// 10000 becomes 30000, while 45000 stays 45000. The device-setting proxy keeps the
			// unclamped SoapTimeout.
			if (this.service.Timeout < minTimeOut)
			{
				this.service.Timeout = minTimeOut;
			}

			LogWriter.LogDebug("Constructor of BRAVALIAAccountController finished.");

		}

		/// <summary>
		/// Get the account settings on the device.
		/// This function calls Web method "get_configurationRequest".If the result is not OK, call "AccountOperatorException" exception.
		/// </summary>
		/// <returns>"AccountsDeviceValue" object.Gotten account settings from the device</returns>
		/// <exception cref="AccountOperatorException">call this if errors are occured.info: 4</exception>
		public override AccountsDeviceValue GetDeviceAccountSettings()
		{
			LogWriter.LogDebug("BRAVALIAAccountController.GetDeviceAccountSettings: GetDeviceAccountSettings called.");

			// The result is built in three stages. SNMP fills the device facts. The account
			// configuration fills mode, counter pattern, media and cancel rules. The system
			// settings decide ManagementType. The SNMP stage never throws, so a failed SNMP read
			// only leaves those fields as the new object had them.
			AccountsDeviceValue value = new AccountsDeviceValue();

			try
			{
				// GetDeviceAccountSettingsFromSNMP returns the same object even when unlock or a
				// read fails, so fields set before the failure are kept.
				value = GetDeviceAccountSettingsFromSNMP(value);

				LogWriter.LogDebug("BRAVALIAAccountController.GetDeviceAccountSettings: Get getResponse.");
				get_account_configurationRequest request = new get_account_configurationRequest();

				// The account configuration is fetched first, but its result is checked only after
				// the system-settings call. The system-settings request is therefore made even
				// when this call reported an error.
				get_account_configurationResponse getResponse = this.service.get_account_configuration(request);

				get_system_settingRequest request2 = null;
				get_system_settingResponse getResponse2 = null;
				// A failed system-settings call is tolerated. request2 or getResponse2 then stays
				// null, and the code near the end falls back to ManagementTypes.Complete with an
				// error log.
				try
				{
					LogWriter.LogDebug("BRAVALIAAccountController.GetDeviceAccountSettings: Get System Settings Response by DeviceSettingService.");
					request2 = new get_system_settingRequest();
					getResponse2 = this.deviceService.get_system_setting(request2);
				}
				catch (Exception e)
				{
					LogWriter.LogDebug(string.Format("BRAVALIAAccountController.GetDeviceAccountSettings: DeviceSettingService was not Get System Settings Response. Exception:{0}", e));
				}

				// A non-OK configuration result aborts the read. The outer catch passes the
				// exception on unchanged if it is an AccountControllerException, and otherwise
				// replaces it with the timeout exception.
				if (getResponse.result != RESULT_CODE_TYPE.OK)
				{
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetDeviceAccountSettings: get_account_configResponse.result == {0}", new object[] { getResponse.result.ToString() });
					throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
				}

				LogWriter.LogDebug("BRAVALIAAccountController.GetDeviceAccountSettings: get_account_configResponse.account_management.account_mode");
				// The inherited model flag decides which field receives the account mode: MFP
				// models use AccountModeMain, others use AccountMode. OFF maps to NotRestricted,
				// ON maps to Restricted, and any other device value maps to Other.
				if (this.accountMdoel.IsMFP)
				{
					switch (getResponse.account_management.account_mode)
					{
						case ON_OFF_TYPE.OFF:
							value.AccountModeMain = accountModesMain.NotRestricted;
							break;
						case ON_OFF_TYPE.ON:
							value.AccountModeMain = accountModesMain.Restricted;
							break;
						default:
							value.AccountModeMain = accountModesMain.Other;
							break;
					}
				}
				else
				{
					switch (getResponse.account_management.account_mode)
					{
						case ON_OFF_TYPE.OFF:
							value.AccountMode = accountModes.NotRestricted;
							break;
						case ON_OFF_TYPE.ON:
							value.AccountMode = accountModes.Restricted;
							break;
						default:
							value.AccountMode = accountModes.Other;
							break;
					}
				}

				LogWriter.LogDebug("BRAVALIAAccountController.GetDeviceAccountSettings: get_account_configResponse.account_management.print_counter_mode");
				// The print counter mode is optional in the response. When its Specified flag is
				// false, the pattern is reported as Other rather than as whatever default the enum
				// field holds.
				if (getResponse.account_management.print_counter_modeSpecified)
				{
					switch (getResponse.account_management.print_counter_mode)
					{
						case PRINT_COUNTER_MODE_TYPE.DETAIL:
							value.BalancePattern = balancePatterns.Detail;
							break;
						case PRINT_COUNTER_MODE_TYPE.GROUP:
							value.BalancePattern = balancePatterns.Group;
							break;
						default:
							value.BalancePattern = balancePatterns.Other;
							break;
					}
				}
				else
				{
					value.BalancePattern = balancePatterns.Other;
				}

				// Both media lists are padded to MEDIA_COUNT, five, entries of "Unknown" before
				// the device's slots overwrite them by position. For example, two reported slots
				// give [size1, size2, Unknown, Unknown, Unknown]. ToString("G") produces the enum
				// member name, the form that EditDeviceAccountSettings later passes back to
				// Enum.Parse. With no media settings in the response, MediaSize and MediaType are
				// left as the new object had them.
				if (getResponse.account_management.media_counter_setting != null)
				{
					List<string> sList = new List<string>();
					for (int i = 0; i < MEDIA_COUNT; i++)
					{
						sList.Add("Unknown");
					}
					for (int i = 0; i < getResponse.account_management.media_counter_setting.Length; i++)
					{
						sList[i] = getResponse.account_management.media_counter_setting[i].paper_size.ToString("G");
					}
					value.MediaSize = sList;

					sList = new List<string>(MEDIA_COUNT);
					for (int i = 0; i < MEDIA_COUNT; i++)
					{
						sList.Add("Unknown");
					}
					for (int i = 0; i < getResponse.account_management.media_counter_setting.Length; i++)
					{
						sList[i] = getResponse.account_management.media_counter_setting[i].paper_type.ToString("G");
					}
					value.MediaType = sList;

				}

				// ErrorReport is not read from the device and is always reported as Update.
				value.ErrorReport = errorReports.Update;

				// Limiting by sheet count maps to LimitSizePrint, limiting by magnification rate
				// maps to MagnificationRate, OFF maps to NotCancel, and any other device value
				// maps to Other.
				switch (getResponse.account_management.limit_sheet_over_cancel)
				{
					case LIMIT_SHEET_OVER_CANCEL_TYPE.ON_BY_LIMIT:
						value.ErrorCancel = errorCancels.LimitSizePrint;
						break;
					case LIMIT_SHEET_OVER_CANCEL_TYPE.ON_BY_MAG_RATE:
						value.ErrorCancel = errorCancels.MagnificationRate;
						break;
					case LIMIT_SHEET_OVER_CANCEL_TYPE.OFF:
						value.ErrorCancel = errorCancels.NotCancel;
						break;
					default:
						value.ErrorCancel = errorCancels.Other;
						break;
				}

				// The device flag is the inverse of the permission. OFF means printing with an
				// unknown code is permitted, and ON means it is not.
				switch (getResponse.account_management.unknown_code_print_permission)
				{
					case ON_OFF_TYPE.OFF:
						value.PrintPermission = printPermissions.PermitPrint;
						break;
					case ON_OFF_TYPE.ON:
						value.PrintPermission = printPermissions.NotPermit;
						break;
					default:
						value.PrintPermission = printPermissions.Other;
						break;
				}

				LogWriter.LogDebug("BRAVALIAAccountController.GetDeviceAccountSettings: GetDeviceAccountSettings finished.");

				// Both objects are non-null only when the system-settings call returned. A non-OK
				// result throws here, after every account field was filled, and that exception
				// discards the partly built value.
				if ((request2 != null) && (getResponse2 != null))
				{
					if (getResponse2.result != SystemSettingResultCode.OK)
					{
						LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetDeviceAccountSettings: get_system_settResponse.result == {0}", new object[] { getResponse2.result.ToString() });
						throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
					}
					// The inner catch covers a response that lacks the information or job
					// accounting nodes; the value then defaults to Complete. Otherwise the
					// device's @false mode maps to Complete, @true maps to SimpleManagement, and
					// anything else maps to Complete.
					try
					{
						switch (getResponse2.information.job_accounting_setting.mode)
						{
							case JOB_ACCOUNTING_MODE_TYPE.@false:
								value.ManagementType = ManagementTypes.Complete;
								break;
							case JOB_ACCOUNTING_MODE_TYPE.@true:
								value.ManagementType = ManagementTypes.SimpleManagement;
								break;
							default:
								value.ManagementType = ManagementTypes.Complete;
								break;
						}
					}
					catch
					{
						value.ManagementType = ManagementTypes.Complete;
						LogWriter.LogError("BRAVALIAAccountController.GetDeviceAccountSettings: Device doesn't return management type.");
					}
				}
				else
				{
					value.ManagementType = ManagementTypes.Complete;
					LogWriter.LogError("BRAVALIAAccountController.GetDeviceAccountSettings: get_system_settResponse was not created");
				}
			}
			catch (Exception ex)
			{
				// This error tail repeats across the class. Message and stack trace are logged, an
				// AccountControllerException is rethrown as it is, and any other exception is
				// reported to the caller as an AccountOperatorException with the timeout status.
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetDeviceAccountSettings.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetDeviceAccountSettings.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
			return value;
		}

		/// <summary>
		/// Change administrator code. Not supported by this controller.
		/// </summary>
		/// <param name="oldAdminCode">Old administrator code</param>
		/// <param name="newAdimnCode">New administrator code</param>
		/// <exception cref="AccountOperatorException">always thrown.info: 2</exception>
		public override void ChangeAdministratorCode(string oldAdminCode, string newAdimnCode)
		{
			throw new AccountOperatorException("exc_NotSupportFunction", OperationStatusInfo.ACCOUNT_CONTROLLER_NOTSUPPORT);
		}


		/// <summary>
		/// Edit the account settings on the device.
		/// This function calls Web method "set_configurationRequest".
		/// </summary>
		/// <param name="value">New account settings</param>
		public override void EditDeviceAccountSettings(AccountsDeviceValue value)
		{
			LogWriter.LogDebug("BRAVALIAAccountController.EditDeviceAccountSettings: EditDeviceAccountSettings called.");
			try
			{
				// Two requests are built side by side: the account configuration, and a
				// system-settings request that carries only the job accounting mode. A field is
				// marked Specified only when the input value maps to a device value, so unmapped
				// inputs such as Other are sent as unspecified.
				set_account_configurationRequest request = new set_account_configurationRequest();
				request.account_management = new ACCOUNT_MANAGEMENT_ENTRY();

				set_system_settingRequest request2 = new set_system_settingRequest();
				request2.information = new SYSTEM_SETTING_ENTRY();

				// Restricted maps to ON and NotRestricted to OFF, the reverse of the reading in
				// GetDeviceAccountSettings. Any other mode leaves account_mode unspecified.
				if (this.modelInf.IsMFP)
				{
					switch (value.AccountModeMain)
					{
						case accountModesMain.Restricted:
							request.account_management.account_mode = ON_OFF_TYPE.ON;
							request.account_management.account_modeSpecified = true;
							break;
						case accountModesMain.NotRestricted:
							request.account_management.account_mode = ON_OFF_TYPE.OFF;
							request.account_management.account_modeSpecified = true;
							break;
					}
				}
				else
				{
					switch (value.AccountMode)
					{
						case accountModes.Restricted:
							request.account_management.account_mode = ON_OFF_TYPE.ON;
							request.account_management.account_modeSpecified = true;
							break;
						case accountModes.NotRestricted:
							request.account_management.account_mode = ON_OFF_TYPE.OFF;
							request.account_management.account_modeSpecified = true;
							break;
					}
				}

				// The counter pattern is sent only on MFP models. On other models a Detail or
				// Group input is dropped without an error.
				switch (value.BalancePattern)
				{
					case balancePatterns.Detail:
						if (this.modelInf.IsMFP)
						{
							request.account_management.print_counter_mode = PRINT_COUNTER_MODE_TYPE.DETAIL;
							request.account_management.print_counter_modeSpecified = true;
						}
						break;
					case balancePatterns.Group:
						if (this.modelInf.IsMFP)
						{
							request.account_management.print_counter_mode = PRINT_COUNTER_MODE_TYPE.GROUP;
							request.account_management.print_counter_modeSpecified = true;
						}
						break;
				}

				// Cancelling by sheet limit is sent only for an MFP or a Caption model. The
				// magnification-rate and no-cancel choices are sent for any model.
				switch (value.ErrorCancel)
				{
					case errorCancels.LimitSizePrint:
						if (this.modelInf.IsMFP || this.modelInf.Caption)
						{
							request.account_management.limit_sheet_over_cancel = LIMIT_SHEET_OVER_CANCEL_TYPE.ON_BY_LIMIT;
							request.account_management.limit_sheet_over_cancelSpecified = true;
						}
						break;
					case errorCancels.MagnificationRate:
						request.account_management.limit_sheet_over_cancel = LIMIT_SHEET_OVER_CANCEL_TYPE.ON_BY_MAG_RATE;
						request.account_management.limit_sheet_over_cancelSpecified = true;
						break;
					case errorCancels.NotCancel:
						request.account_management.limit_sheet_over_cancel = LIMIT_SHEET_OVER_CANCEL_TYPE.OFF;
						request.account_management.limit_sheet_over_cancelSpecified = true;
						break;
				}

                // This mirrors the inverted mapping used when reading: NotPermit sends ON and
                // PermitPrint sends OFF.
                switch (value.PrintPermission)
                {
                    case printPermissions.NotPermit:
                        request.account_management.unknown_code_print_permission = ON_OFF_TYPE.ON;
                        request.account_management.unknown_code_print_permissionSpecified = true;
                        break;
                    case printPermissions.PermitPrint:
                        request.account_management.unknown_code_print_permission = ON_OFF_TYPE.OFF;
                        request.account_management.unknown_code_print_permissionSpecified = true;
						break;
				}

				try
				{
					// The job accounting entry is created only for Complete or SimpleManagement.
					// For any other value, request2 carries an information block with no job
					// accounting setting.
					switch (value.ManagementType)
					{
						case ManagementTypes.Complete:
							request2.information.job_accounting_setting = new JOB_ACCOUNTING_SETTING_ENTRY();
							request2.information.job_accounting_setting.mode = JOB_ACCOUNTING_MODE_TYPE.@false;
							request2.information.job_accounting_setting.modeSpecified = true;
							break;
						case ManagementTypes.SimpleManagement:
							request2.information.job_accounting_setting = new JOB_ACCOUNTING_SETTING_ENTRY();
							request2.information.job_accounting_setting.mode = JOB_ACCOUNTING_MODE_TYPE.@true;
							request2.information.job_accounting_setting.modeSpecified = true;
							break;
					}
				}
				catch(Exception ex)
				{
					LogWriter.LogDebug(string.Format("BRAVALIAAccountController.EditDeviceAccountSettings: Management mode was not be determined and set value. Exception:{0}",ex));
				}
              
                // The current configuration is read so that media slots the caller leaves as
                // "Unknown", or names outside the model's list, can keep the size already on the
                // device. A non-OK result stops the method before anything is written.
                int slot = 0;
				get_account_configurationRequest request3 = new get_account_configurationRequest();
				get_account_configurationResponse getResponse1 = this.service.get_account_configuration(request3);
				if (getResponse1.result != RESULT_CODE_TYPE.OK)
				{
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetDeviceAccountSettings: get_account_configResponse.result == {0}", new object[] { getResponse1.result.ToString() });
					throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
				}

				// Media sizes are sent only when the caller supplied a list and the model has a
				// non-empty size list. The request array always has five slots, but at most
				// modelInf.MediaCounters of them are filled. For example, with three counters and
				// input [sizeA, Unknown, sizeB, sizeC], slot 0 gets sizeA, slot 1 keeps the
				// device's current size, slot 2 gets sizeB, and the loop stops before sizeC, so
				// slots 3 and 4 stay null.
				if ((value.MediaSize != null) && ((this.accountMdoel.Media_Size != null) && (this.accountMdoel.Media_Size.Count != 0)))
				{
					request.account_management.media_counter_setting = new ACCOUNT_MEDIA_COUNTER_SETTING_ENTRY[5];

					foreach (string mediaNameItem in value.MediaSize)
					{
						if (slot > this.modelInf.MediaCounters - 1)
						{
							break;
						}

						request.account_management.media_counter_setting[slot] = new ACCOUNT_MEDIA_COUNTER_SETTING_ENTRY();
						if ((mediaNameItem != "Unknown") && (this.accountMdoel.Media_Size.Contains(mediaNameItem)))
						{
							// The name is parsed by member name against the paper_size enum type,
							// after the check against the model's list. A listed name that the
							// enum lacks makes Enum.Parse throw, which the outer catch turns into
							// the timeout exception.
							request.account_management.media_counter_setting[slot].paper_size = (ACCOUNT_PAPER_SIZE_TYPE)Enum.Parse(request.account_management.media_counter_setting[slot].paper_size.GetType(), mediaNameItem.ToString());
						}
						else if ((getResponse1.account_management.media_counter_setting != null) && (slot < getResponse1.account_management.media_counter_setting.Length))
						{
							request.account_management.media_counter_setting[slot].paper_size = getResponse1.account_management.media_counter_setting[slot].paper_size;
						}
						// Each filled slot is tagged with its counter kind, MEDIA1 for slot 0
						// through MEDIA5 for slot 4, so the device knows which counter the size
						// belongs to.
						switch (slot)
						{
							case 0:
								request.account_management.media_counter_setting[slot].kind = COUNTER_KIND_TYPE.MEDIA1;
								break;
							case 1:
								request.account_management.media_counter_setting[slot].kind = COUNTER_KIND_TYPE.MEDIA2;
								break;
							case 2:
								request.account_management.media_counter_setting[slot].kind = COUNTER_KIND_TYPE.MEDIA3;
								break;
							case 3:
								request.account_management.media_counter_setting[slot].kind = COUNTER_KIND_TYPE.MEDIA4;
								break;
							case 4:
								request.account_management.media_counter_setting[slot].kind = COUNTER_KIND_TYPE.MEDIA5;
								break;
						}
						slot++;
					}

				}

				// Media types reuse the slot entries that the size loop created, indexed by the
				// same slot number. This block therefore relies on the size block having run for
				// the same slots.
				slot = 0;
				if ((value.MediaType != null) && ((this.accountMdoel.Media_Type != null) && (this.accountMdoel.Media_Type.Count != 0)))
				{
					// A new SNMP controller reads the Japan metric flag. When the flag is true,
					// the type named "ROUGH" is never sent and that slot's paper type stays
					// unspecified.
					bool japan_metric = SNMPAccountController.Create(adaptorParams, deviceID, ipAddress).GetJapanMetric();
					foreach (string mediaTypeItem in value.MediaType)
					{
						if (slot > this.modelInf.MediaCounters - 1)
						{
							break;
						}

						// A type that is "Unknown" or missing from the model's list also leaves
						// the slot's paper type unspecified. Unlike sizes, it does not fall back
						// to the device's current value. The slot counter still advances for every
						// item, so types stay aligned with sizes by position.
						if ((mediaTypeItem != "Unknown") && (this.accountMdoel.Media_Type.Contains(mediaTypeItem)))
						{
							if (!((mediaTypeItem == "ROUGH") && japan_metric))
							{
								request.account_management.media_counter_setting[slot].paper_type = (ACCOUNT_MEDIA_TYPE)Enum.Parse(request.account_management.media_counter_setting[slot].paper_type.GetType(), mediaTypeItem.ToString());
								request.account_management.media_counter_setting[slot].paper_typeSpecified = true;
								switch (slot)
								{
									case 0:
										request.account_management.media_counter_setting[slot].kind = COUNTER_KIND_TYPE.MEDIA1;
										break;
									case 1:
										request.account_management.media_counter_setting[slot].kind = COUNTER_KIND_TYPE.MEDIA2;
										break;
									case 2:
										request.account_management.media_counter_setting[slot].kind = COUNTER_KIND_TYPE.MEDIA3;
										break;
									case 3:
										request.account_management.media_counter_setting[slot].kind = COUNTER_KIND_TYPE.MEDIA4;
										break;
									case 4:
										request.account_management.media_counter_setting[slot].kind = COUNTER_KIND_TYPE.MEDIA5;
										break;
								}
							}
						}
						slot++;
					}

				}

				// The configuration is sent with an empty array of default sheet limits rather
				// than a null field.
				request.account_management.limit_sheet_default_setting = new LIMIT_SHEET_DEFAULT_SETTING_ENTRY[0];

				// The account configuration is written before the system settings, and a rejection
				// here aborts the method. The job accounting mode is therefore attempted only
				// after the configuration was accepted.
				set_account_configurationResponse setResponse1 = this.service.set_account_configuration(request);
				if (setResponse1.result != RESULT_CODE_TYPE.OK)
				{
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditDeviceAccountSettings: set_account_configRespnse.result == {0}", new object[] { setResponse1.result.ToString() });
					throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
				}

				// Any failure in this block, including the non-OK exception thrown inside it, is
				// caught by the catch below and only logged. A rejected job accounting mode does
				// not make the method fail.
				try
				{
					LogWriter.LogDebug("BRAVALIAAccountController.EditDeviceAccountSettings: Set System Settings Response by DeviceSettingService.");
					set_system_settingResponse deviceSetResponse = this.deviceService.set_system_setting(request2);
					if (deviceSetResponse.result != SystemSettingResultCode.OK)
					{
						LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditDeviceAccountSettings: set_system_settResponse.result == {0}", new object[] { deviceSetResponse.result.ToString() });
						throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
					}
				}
				catch (Exception ex)
				{
					LogWriter.LogDebug(string.Format("BRAVALIAAccountController.EditDeviceAccountSettings: DeviceSettingService was not Set System Settings. Exception:{0}",ex));
				}

			}
			catch (Exception ex)
			{
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditDeviceAccountSettings.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditDeviceAccountSettings.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
		}

		/// <summary>
		/// Edit the account settings on the device.
		/// This function calls Web method "update_accountRequest". 
		/// </summary>
		/// <param name="account">Account settings</param>
		/// <exception cref="AccountOperatorException">call this if errors are occured.info: 12,3015</exception>
		public override void EditAccount(AccountsValue account)
		{
			LogWriter.LogDebug("BRAVALIAAccountController.EditAccount: EditAccount called.");
			try
			{
				// The single account is wrapped in a one-element array and sent through the
				// batched path. It therefore also honours the cancel event and raises one result
				// event with Count 1.
				AccountsValue[] accountInfoList = new AccountsValue[1];
				accountInfoList[0] = account;
				this.EditAccounts(accountInfoList);
			}
			catch (Exception ex)
			{
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
		}

		/// <summary>
		/// Edit the account settings on the device.
		/// This function calls Web method "update_accountRequest". 
		/// </summary>
		/// <param name="accounts">Each account settings</param>
		/// <exception cref="AccountOperatorException">call this if errors are occured.info: 12,3015</exception>
		public override void EditAccounts(AccountsValue[] accounts)
		{
			LogWriter.LogDebug("BRAVALIAAccountController.EditAccount: EditAccount called.");

			// The handler below captures this flag. The handler compares the event's device_id
			// with ipAddress, not with deviceID, so cancel events must carry the device address.
			bool cancleFlag = false;
			IEventManager eventManager = EventManagerFactory.GetEventManager();

			GlobalEventHandler cancleHandler = delegate(object sender, GlobalEventArgs e)
			{
				if (e["device_id"].Equals(this.ipAddress))
				{
					cancleFlag = true;
				}
			};

			// The handler is registered for this call only. The finally block removes it,
			// including after an early return on cancel and after exceptions.
			eventManager.AddHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleHandler);

			try
			{
				// Accounts are walked from last to first and sent in batches of ADD_ACCOUNT_VALUE,
				// 20. The final partial batch is flushed when iLoop reaches 1. For example, 45
				// accounts go out in three calls: indexes 44 to 25, then 24 to 5, then 4 to 0. An
				// empty array makes no device call and raises no event.
				if (accounts.Length != 0)
				{
					List<AccountsValue> arrAccounts = new List<AccountsValue>();
					for (int iLoop = accounts.Length; iLoop > 0; iLoop--)
					{
						// A cancel returns quietly, without an exception. Batches already sent
						// stay applied on the device.
						if (cancleFlag)
						{
							return;
						}
						arrAccounts.Add(accounts[iLoop - 1]);

						if (arrAccounts.Count == ADD_ACCOUNT_VALUE || iLoop == 1)
						{

							ACCOUNT_INFORMATION_ENTRY[] tempAccounts = new ACCOUNT_INFORMATION_ENTRY[arrAccounts.Count];
							// CreateSetData fills the pre-sized array in update mode. Update mode
							// reads the device settings and, for accounts without usable limits,
							// the account's current limits from the device.
							tempAccounts = this.CreateSetData(arrAccounts.ToArray(), tempAccounts, false);
							update_account_informationResponse setResponse = this.service.update_account_information(tempAccounts);

							// NO_SUCH_CODE for the batch gives the no-such-account exception, and
							// every other failure gives the unexpected-status exception. Batches
							// sent before the failing one are not undone.
							if (setResponse.result != RESULT_CODE_TYPE.OK)
							{
								if (setResponse.result == RESULT_CODE_TYPE.NO_SUCH_CODE)
								{
									LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", new object[] { setResponse.result.ToString() });
									throw new AccountOperatorException("exc_nosuch_account", OperationStatusInfo.ACCOUNT_CONTROLLER_NOSUCH_ACCOUNT);
								}
								else
								{
									LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", new object[] { setResponse.result.ToString() });
									throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
								}
							}

							// Each accepted batch raises one result event. Count holds the batch
							// size and DeviceID holds the device address; Account is not assigned.
							AccountsControllerResult response = new AccountsControllerResult();
							//account == null
							response.DeviceID = ipAddress;
							response.Result = true;
							response.Count = arrAccounts.Count;

							if (!cancleFlag)
							{
								GlobalEventArgs args = new GlobalEventArgs("ACCOUNT_CONTROLLER_RESULT");
								args.GetProperties().Add("ACCOUNT_CONTROLLER_RESULT", response);
								EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_RESULT", this, args);
							}
							arrAccounts.Clear();
						}
					}
				}
				LogWriter.LogDebug("BRAVALIAAccountController.EditAccount: AddAccount finished.");
			}
			catch (Exception ex)
			{
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
			finally
			{
				eventManager.RemoveHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleHandler);
			}
		}

		/// <summary>
		/// Delete the account settings on the device.
		/// This function calls Web method "delete_account_informationRequest".
		/// If the result is not OK, call "AccountOperatorException" exception.
		/// </summary>
		/// <param name="account">Account settings</param>
		/// <exception cref="AccountOperatorException">call this if errors are occured. info: 12,3015</exception>
		public override void RemoveAccount(AccountsValue account)
		{
			LogWriter.LogDebug("BRAVALIAAccountController.RemoveAccount: RemoveAccount called.");

			// The display name "Other" is sent as "OTHER", the form this class uses toward the
			// device. The same rewrite appears in ResetAccountCounter, GetAccountInformation and
			// CreateSetData.
			string[] ids = new string[1];
			ids[0] = account.AccountID;
			if (ids[0] == "Other")
				ids[0] = "OTHER";
			try
			{
				LogWriter.LogDebug("BRAVALIAAccountController.RemoveAccount: Get getResponse.");
				delete_account_informationResponse removeresponse = service.delete_account_information(ids);

				// NO_SUCH_CODE means the device has no account with that code and gives the
				// no-such-account exception. Any other non-OK result gives the unexpected-status
				// exception.
				if (removeresponse.result != RESULT_CODE_TYPE.OK)
				{
					if (removeresponse.result == RESULT_CODE_TYPE.NO_SUCH_CODE)
					{
						LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", new object[] { removeresponse.result.ToString() });
						throw new AccountOperatorException("exc_nosuch_account", OperationStatusInfo.ACCOUNT_CONTROLLER_NOSUCH_ACCOUNT);
					}
					else
					{
						LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", new object[] { removeresponse.result.ToString() });
						throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
					}
				}
				LogWriter.LogDebug("BRAVALIAAccountController.RemoveAccount: RemoveAccount finished.");

			}
			catch (Exception ex)
			{
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.AddAccount.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.AddAccount.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
		}

		/// <summary>
		/// Delete the account settings on the device.
		/// This function calls Web method "delete_account_informationRequest".
		/// If the result is not OK, call "AccountOperatorException" exception.
		/// </summary>
		/// <param name="accounts">Account settings</param>
		/// <exception cref="AccountOperatorException">call this if errors are occured. info: 12,3015</exception>
		public override void RemoveAccounts(AccountsValue[] accounts)
		{
			LogWriter.LogDebug("BRAVALIAAccountController.RemoveAccounts: RemoveAccounts called.");

			bool cancleFlag = false;
			IEventManager eventManager = EventManagerFactory.GetEventManager();

			GlobalEventHandler cancleHandler = delegate(object sender, GlobalEventArgs e)
			{
				if (e["device_id"].Equals(this.ipAddress))
				{
					cancleFlag = true;
				}
			};

			eventManager.AddHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleHandler);

			try
			{
				LogWriter.LogDebug("BRAVALIAAccountController.RemoveAccounts: Get getResponse.");

				// This uses the same reverse batching of 20 as EditAccounts, but only each
				// account's AccountID is sent. An empty array skips the loop, so no device call
				// and no event occur.
				List<AccountsValue> arrRemoveTargets = new List<AccountsValue>();
				for (int iLoop = accounts.Length; iLoop > 0; iLoop--)
				{
					if (cancleFlag)
					{
						return;
					}
					arrRemoveTargets.Add(accounts[iLoop - 1]);

					if (arrRemoveTargets.Count == ADD_ACCOUNT_VALUE || iLoop == 1)
					{
						string[] ids = new string[arrRemoveTargets.Count];
						for (int j = 0; j < arrRemoveTargets.Count; j++)
						{
							ids[j] = arrRemoveTargets[j].AccountID;
						}

						LogWriter.LogDebug("BRAVALIAAccountController.RemoveAccounts: Get getResponse.");
						// One delete call removes the whole batch. Its failure stops the method,
						// and earlier batches remain deleted.
						delete_account_informationResponse removeresponse = service.delete_account_information(ids);

						if (removeresponse.result != RESULT_CODE_TYPE.OK)
						{
							if (removeresponse.result == RESULT_CODE_TYPE.NO_SUCH_CODE)
							{
								LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", new object[] { removeresponse.result.ToString() });
								throw new AccountOperatorException("exc_nosuch_account", OperationStatusInfo.ACCOUNT_CONTROLLER_NOSUCH_ACCOUNT);
							}
							else
							{
								LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", new object[] { removeresponse.result.ToString() });
								throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
							}
						}

						AccountsControllerResult response = new AccountsControllerResult();
						//account == null
						response.DeviceID = ipAddress;
						response.Result = true;
						response.Count = arrRemoveTargets.Count;

						if (!cancleFlag)
						{
							GlobalEventArgs args = new GlobalEventArgs("ACCOUNT_CONTROLLER_RESULT");
							args.GetProperties().Add("ACCOUNT_CONTROLLER_RESULT", response);
							EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_RESULT", this, args);
						}

						arrRemoveTargets.Clear();
					}
				}
				LogWriter.LogDebug("BRAVALIAAccountController.RemoveAccounts: RemoveAccount finished.");
			}
			catch (Exception ex)
			{
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.RemoveAccounts.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.RemoveAccounts.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
			finally
			{
				eventManager.RemoveHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleHandler);
			}

			// This log line runs only when the loop ends without a cancel, because the early
			// return leaves the method before it.
			LogWriter.LogDebug("BRAVALIAAccountController.RemoveAccounts: RemoveAccounts finished.");
		}

		/// <summary>
		/// Add account settings on the device.
		/// This function makes "ACCOUNT_INFORMATION_ENTRY"object, and calls Web method "add_account_informatiRequest",
		/// If the result is not OK, call "AccountOperatorException" exception.
		/// </summary>
		/// <param name="account">Account settings</param>
		/// <exception cref="AccountOperatorException">call this if errors are occured. info: 12</exception>
		public override void AddAccount(AccountsValue account)
		{
			LogWriter.LogDebug("BRAVALIAAccountController.AddAccount: AddAccount called.");

			// The cached page is cleared here, and AddAccounts clears it again.
			getListResponse = null;
			try
			{
				AccountsValue[] accountInfoList = new AccountsValue[1];
				accountInfoList[0] = account;

				this.AddAccounts(accountInfoList);
			}
			catch (Exception ex)
			{
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.AddAccount.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.AddAccount.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
		}

		/// <summary>
		/// Add account settings on the device.
		/// This function makes "ACCOUNT_INFORMATION_ENTRY"object, and calls Web method "add_account_informatiRequest",
		/// If the result is not OK, call "AccountOperatorException" exception.
		/// </summary>
		/// <param name="accounts">Account settings</param>
		/// <exception cref="AccountOperatorException">call this if errors are occured. info: 12</exception>
		public override void AddAccounts(AccountsValue[] accounts)
		{
			LogWriter.LogDebug("BRAVALIAAccountController.AddAccounts: AddAccounts called.");

			bool cancleFlag = false;
			IEventManager eventManager = EventManagerFactory.GetEventManager();

			GlobalEventHandler cancleHandler = delegate(object sender, GlobalEventArgs e)
			{
				if (e["device_id"].Equals(this.ipAddress))
				{
					cancleFlag = true;
				}
			};

			eventManager.AddHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleHandler);

			getListResponse = null;

			try
			{
				LogWriter.LogDebug("BRAVALIAAccountController.AddAccounts: Get getListResponse.");
				// The current count comes over SNMP through GetAccountCount. -1 means the SNMP
				// unlock failed, and the add is refused with the counter-base exception before
				// anything is sent.
				int accountNum = this.GetAccountCount();
				if (accountNum == -1)
				{
					LogWriter.LogError("BRAVALIAAccountController.AddAccounts: accountNum");
					throw new AccountOperatorException("exc_obtain_counter_base", OperationStatusInfo.ACCOUNT_CONTROLLER_OBTAIN_COUNTER_BASE);
				}

				// Free capacity is MaxAccount minus the current count. With MaxAccount 100 and 95
				// accounts on the device, a request for 10 is cut to the first 5 and
				// toomanyException is set. With 100 accounts already present, nothing is sent and
				// the over-count exception is thrown at once.
				int remainAccount = this.modelInf.MaxAccount - accountNum;
				int length = accounts.Length;
				bool toomanyException = false;

				if (remainAccount == 0)
				{
					LogWriter.LogError("BRAVALIAAccountController.AddAccounts: accounts.Length");
					throw new AccountOperatorException("exc_over_account_num", OperationStatusInfo.ACCOUNT_CONTROLLER_OVER_ACCOUNT_NUM);
				}
				else if (remainAccount < length)
				{
					length = remainAccount;
					toomanyException = true;
				}

				// The accepted accounts are the first length entries in input order. The trimmed
				// tail is never sent.
				AccountsValue[] addAccounts = new AccountsValue[length];

				for (int j = 0; j < length; j++)
				{
					if (cancleFlag)
					{
						return;
					}
					addAccounts[j] = accounts[j];
				}


				if (addAccounts.Length != 0)
				{
					List<AccountsValue> arrAddTargets = new List<AccountsValue>();
					// Batching works as in EditAccounts, 20 per call from last to first, except
					// that CreateSetData builds the entries in add mode.
					for (int iLoop = addAccounts.Length; iLoop > 0; iLoop--)
					{
						if (cancleFlag)
						{
							return;
						}
						arrAddTargets.Add(addAccounts[iLoop - 1]);

						if (arrAddTargets.Count == ADD_ACCOUNT_VALUE || iLoop == 1)
						{

							ACCOUNT_INFORMATION_ENTRY[] tempAccounts = new ACCOUNT_INFORMATION_ENTRY[arrAddTargets.Count];
							tempAccounts = this.CreateSetData(arrAddTargets.ToArray(), tempAccounts, true);

							//Set them all in one go
							add_account_informationResponse addResponse = this.service.add_account_information(tempAccounts);

							if (addResponse.result != RESULT_CODE_TYPE.OK)
							{
								// ALREADY_EXIST and any unlisted code both give the add-account
								// exception. LIMIT gives the max-account exception.
								switch (addResponse.result)
								{
									case RESULT_CODE_TYPE.ALREADY_EXIST:
										LogWriter.LogErrorWithArgs("BRAVALIAAccountController.AddAccounts: addResponse.result == {0}", new object[] { addResponse.result });
										throw new AccountOperatorException("exc_add_account", OperationStatusInfo.ACCOUNT_CONTROLLER_ADD_ACCOUNT);
									case RESULT_CODE_TYPE.LIMIT:
										LogWriter.LogErrorWithArgs("BRAVALIAAccountController.AddAccounts: addResponse.result == {0}", new object[] { addResponse.result });
										throw new AccountOperatorException("exc_max_account", OperationStatusInfo.ACCOUNT_CONTROLLER_MAX_ACCOUNT);

									default:
										LogWriter.LogErrorWithArgs("BRAVALIAAccountController.AddAccounts: addResponse.result == {0}", new object[] { addResponse.result });
										throw new AccountOperatorException("exc_add_account", OperationStatusInfo.ACCOUNT_CONTROLLER_ADD_ACCOUNT);
								}
							}

							AccountsControllerResult response = new AccountsControllerResult();
							response.DeviceID = ipAddress;
							response.Result = true;
							response.Count = arrAddTargets.Count;

							if (!cancleFlag)
							{
								GlobalEventArgs args = new GlobalEventArgs("ACCOUNT_CONTROLLER_RESULT");
								args.GetProperties().Add("ACCOUNT_CONTROLLER_RESULT", response);
								EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_RESULT", this, args);
							}

							arrAddTargets.Clear();
						}
					}
				}

				// The over-count exception is thrown only after the accepted accounts were added
				// and their events raised, so callers see both the partial success events and this
				// failure. A cancel returns earlier and skips this throw.
				if (toomanyException)
				{
					LogWriter.LogError("BRAVALIAAccountController.AddAccounts: accounts.Length");
					throw new AccountOperatorException("exc_over_account_num", OperationStatusInfo.ACCOUNT_CONTROLLER_OVER_ACCOUNT_NUM);
				}

				LogWriter.LogDebug("BRAVALIAAccountController.AddAccount: AddAccount finished.");
			}
			catch (Exception ex)
			{
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.AddAccount.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.AddAccount.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
			finally
			{
				eventManager.RemoveHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleHandler);
			}
		}

		/// <summary>
		/// Delete all accounts on the device.
		/// This function calls Web method "delete_all_account_informationRequest" and restores the account configuration.
		/// If the result is not OK, call "AccountOperatorException" exception.
		/// </summary>
		/// <exception cref="AccountOperatorException">call this if errors are occured. info: 4</exception>
		public override void RemoveAllAccounts()
		{
			LogWriter.LogDebug("BRAVALIAAccountController.RemoveAllAccounts: RemoveAllAccounts called.");

			try
			{
				LogWriter.LogDebug("BRAVALIAAccountController.RemoveAllAccounts: Get getResponse.");
				// The configuration read here is written back unchanged after the delete, so the
				// account settings end as they were before the delete-all call. A failure at any
				// of the three steps stops the sequence. If only the write-back fails, the
				// accounts are already gone.
				get_account_configurationRequest getRequest = new get_account_configurationRequest();

				get_account_configurationResponse getResponse = this.service.get_account_configuration(getRequest);

				if (getResponse.result != RESULT_CODE_TYPE.OK)
				{
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetDeviceAccountSettings: get_account_configResponse.result == {0}", new object[] { getResponse.result.ToString() });
					throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
				}

				LogWriter.LogDebug("BRAVALIAAccountController.RemoveAllAccounts: Get getResponse.");
				delete_all_account_informationRequest request = new delete_all_account_informationRequest();
				delete_all_account_informationResponse clearresponse = this.service.delete_all_account_information(request);

				if (clearresponse.result != RESULT_CODE_TYPE.OK)
				{
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.RemoveAllAccounts: clear_allResponse.result == {0}", new object[] { clearresponse.result.ToString() });
					throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
				}

				set_account_configurationRequest request3 = new set_account_configurationRequest();
				request3.account_management = new ACCOUNT_MANAGEMENT_ENTRY();
				request3.account_management = getResponse.account_management;

				set_account_configurationResponse clearresponse1 = this.service.set_account_configuration(request3);

				if (clearresponse1.result != RESULT_CODE_TYPE.OK)
				{
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.RemoveAllAccounts: set_account_configRespnse.result == {0}", new object[] { clearresponse1.result.ToString() });
					throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
				}

				LogWriter.LogDebug("BRAVALIAAccountController.RemoveAllAccounts: ResetAllAccount finished.");
			}
			catch (Exception ex)
			{
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.RemoveAllAccounts.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.RemoveAllAccounts.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
		}

		/// <summary>
		/// Reset all account counters on the device.
		/// This function calls Web method "delete_counterRequest".
		/// If the result is not OK, call "AccountOperatorException" exception.
		/// </summary>
		/// <exception cref="AccountOperatorException">call this if errors are occured. info: 3</exception>
		public override void ResetAllAccountCounters()
		{
			LogWriter.LogDebug("BRAVALIAAccountController.ResetAllAccount: ResetAllAccount called.");
			try
			{
				LogWriter.LogDebug("BRAVALIAAccountController.ResetAllAccount: Get getResponse.");
				// One call clears the counters of every account. There is no batching, cancel
				// handling or result event.
				clear_all_counterRequest request = new clear_all_counterRequest();
				clear_all_counterResponse resetresponse = this.service.clear_all_counter(request);

				if (resetresponse.result != RESULT_CODE_TYPE.OK)
				{
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.ResetAllAccount: clear_allResponse.result == {0}", new object[] { resetresponse.result.ToString() });
					throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
				}
				LogWriter.LogDebug("BRAVALIAAccountController.ResetAllAccount: ResetAllAccount finished.");
			}
			catch (Exception ex)
			{
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.ResetAllAccount.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.ResetAllAccount.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
		}

		/// <summary>
		/// Reset account counter on the device.
		/// This function calls Web method "delete_counterRequest".
		/// If the result is not OK, call "AccountOperatorException" exception.
		/// </summary>
		/// <param name="account">Account settings</param>
		/// <exception cref="AccountOperatorException">call this if errors are occured. info: 12,3015</exception>
		public override void ResetAccountCounter(AccountsValue account)
		{
			LogWriter.LogDebug("BRAVALIAAccountController.ResetAccountCounter: ResetAccountCounter called.");

			try
			{
				LogWriter.LogDebug("BRAVALIAAccountController.ResetAccountCounter: Get getResponse.");
				clear_counterRequest request = new clear_counterRequest();
				// "Other" is rewritten to "OTHER" before the counter clear, as in RemoveAccount.
				request.code = account.AccountID;
				if (request.code == "Other")
					request.code = "OTHER";
				clear_counterResponse resetresponse = this.service.clear_counter(request);

				if (resetresponse.result != RESULT_CODE_TYPE.OK)
				{
					if (resetresponse.result == RESULT_CODE_TYPE.NO_SUCH_CODE)
					{
						LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", new object[] { resetresponse.result.ToString() });
						throw new AccountOperatorException("exc_nosuch_account", OperationStatusInfo.ACCOUNT_CONTROLLER_NOSUCH_ACCOUNT);
					}
					else
					{
						LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", new object[] { resetresponse.result.ToString() });
						throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
					}
				}

				LogWriter.LogDebug("BRAVALIAAccountController.ResetAccountCounter: ResetAllAccount finished.");
			}
			catch (Exception ex)
			{
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.ResetAccountCounter.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.ResetAccountCounter.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
		}

		/// <summary>
		/// Get "usecounter" value of the device.
		/// This function doesn't call Web method, Call SNMP method.
		/// </summary>
		/// <returns>"usecounter" value</returns>
		public override int GetAccountCount()
		{
			LogWriter.LogDebug("BRAVALIAAccountController.GetAccountCount: GetAccountCount called.");

			// The result stays -1 when the SNMP controller's UnlockSecurity returns false, and
			// AddAccounts treats that as an error. Each call creates a new SNMP controller.
			int iAccount = -1;
			try
			{
				SNMPAccountController sac = SNMPAccountController.Create(this.adaptorParams, this.deviceID, this.ipAddress);
				if (sac.UnlockSecurity())
				{
					iAccount = sac.GetAccountCount();
				}
			}
			catch (Exception ex)
			{
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetAccountCount.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetAccountCount.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}

			LogWriter.LogDebug("BRAVALIAAccountController.GetAccountCount: GetAccountCount finished.");
			return iAccount;
		}

		/// <summary>
		/// Get the account settings on the device.
		/// This function calls Web method "get_account_configurationRequest".If the result is not OK, call "AccountOperatorException" exception.
		/// </summary>
		/// <returns>"AccountsValue" object. Account settings</returns>
		/// <exception cref="AccountOperatorException">call this if errors are occured. info : 12,3015</exception>
		public override AccountsValue GetAccount(string AccountCode)
		{
			// This combines four reads for one code: the account entry, its counters, the device
			// settings, and an SNMP counter adjustment fed with the balance pattern, fax port
			// count and media sizes. GetDeviceAccountSettings alone costs an SNMP read and two
			// SOAP calls each time.
			AccountsValue value = new AccountsValue(AccountCode);

			LogWriter.LogDebug("BRAVALIAAccountController.GetAccount: GetAccount called.");


			try
			{
				LogWriter.LogDebug("BRAVALIAAccountController.GetAccount: Get getResponse.");
				value = GetAccountInformation(value, AccountCode);
				value = GetCounters(value);

				AccountsDeviceValue accountDeviceInfo = new AccountsDeviceValue();
				accountDeviceInfo = GetDeviceAccountSettings();
				value = SNMPAccountController.Create(this.adaptorParams, this.deviceID, this.ipAddress).Counteradjust(value, accountDeviceInfo.BalancePattern, accountDeviceInfo.FaxPortNum, accountDeviceInfo.MediaSize, true);

				// The device form "OTHER" is turned back into the display form "Other" before
				// returning.
				if (value.AccountID == "OTHER")
					value.AccountID = "Other";
			}
			catch (Exception ex)
			{
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.configurationResponse.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.configurationResponse.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
			LogWriter.LogDebug("BRAVALIAAccountController.GetAccount: GetAccount finished.");
			return value;
		}


		/// <summary>
		/// Get all accounts "AccountsListValue" object.
		/// This function calls Web method "get_account_configurationRequest".If the result is not OK, call "AccountOperatorException" exception.
		/// </summary>
		/// <returns>"AccountsListValue" object. Account list</returns>
		/// <exception cref="AccountOperatorException">call this if errors are occured.info: 14,12,3015</exception>
		public override AccountsListValue GetAccountList()
		{
			bool cancleFlag = false;
			IEventManager eventManager = EventManagerFactory.GetEventManager();

			GlobalEventHandler cancleHandler = delegate(object sender, GlobalEventArgs e)
			{
				if (e["device_id"].Equals(this.ipAddress))
				{
					cancleFlag = true;
				}
			};

			eventManager.AddHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleHandler);

			// The list is filled as pages arrive, and a cancel returns whatever has been gathered
			// so far.
			AccountsListValue accountListValue = new AccountsListValue();

			LogWriter.LogDebug("BRAVALIAAccountController.GetAccountList: GetAccountList called.");

			getListResponse = null;

			try
			{
				LogWriter.LogDebug("BRAVALIAAccountController.GetSectionCode: get_account_configurationRequest");
				// Device settings are read once for the whole listing and reused for every
				// account's counter adjustment. The SNMP controller json is likewise created once
				// before the loop.
				AccountsDeviceValue accountDeviceInfo = new AccountsDeviceValue();
					accountDeviceInfo = GetDeviceAccountSettings();
				SNMPAccountController json = SNMPAccountController.Create(this.adaptorParams, this.deviceID, this.ipAddress);

				// The device builds the list as an enumeration, requested with number 20.
				// enmresponse.enumeration is the handle used for every page request and for the
				// final destroy. Any result other than the zero value is reported as a timeout.
				create_account_information_enumerationRequest enmrequest = new create_account_information_enumerationRequest();
				enmrequest.number = 20;
				create_account_information_enumerationResponse enmresponse = this.service.create_account_information_enumeration(enmrequest);
				if (enmresponse.result != 0)
				{
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetAccountList: enumerationResponse.result == {0}", new object[] { enmresponse.result.ToString() });
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
				// This loop polls the device. PROCESSING means the device is not ready, so the
				// thread sleeps waitForAWhileConst, 1000 ms, and asks again. OK delivers a page
				// and the loop continues. COMPLETED delivers the last page and ends the loop. Any
				// other result aborts. There is no retry limit, so the loop runs until the device
				// answers otherwise, a call fails or a cancel arrives.
				while (true)
				{
					if (cancleFlag)
					{
						return accountListValue;
					}

					LogWriter.LogDebug("BRAVALIAAccountController.GetAccountList: Get getListResponse.");
					get_account_information_listRequest getRequest = new get_account_information_listRequest();
					getRequest.enumeration = enmresponse.enumeration;
					get_account_information_listResponse getResponse = this.service.get_account_information_list(getRequest);
					LogWriter.LogDebugWithArgs("BRAVALIAAccountController.GetAccountList: getListResponse.result == {0}", new object[] { getResponse.result.ToString() });
					if (getResponse.result == RESULT_CODE_TYPE.PROCESSING)
					{
						LogWriter.LogDebug("BRAVALIAAccountController.GetAccountList: Go to sleep for a while");
						Thread.Sleep(waitForAWhileConst);
						continue;
					}
					else if (getResponse.result != RESULT_CODE_TYPE.OK && getResponse.result != RESULT_CODE_TYPE.COMPLETED)
					{
						LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetAccountList: getListResponse.result == {0}", new object[] { getResponse.result.ToString() });
						throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
					}

					if (cancleFlag)
					{
						return accountListValue;
					}

					// The cache field holds only the latest page, replacing earlier pages.
					getListResponse = getResponse.account_information;
					foreach (ACCOUNT_INFORMATION_ENTRY accounts in getResponse.account_information)
					{
						if (cancleFlag)
						{
							return accountListValue;
						}
						// Each entry is converted without a further search call. Its counters are
						// then fetched per account with get_counter, so a list of n accounts costs
						// n extra counter calls.
						AccountsValue temp = new AccountsValue(accounts.group.code);
						temp = this.GetAccountInformation(temp, accounts);
						temp = GetCounters(temp);

						temp = json.Counteradjust(temp, accountDeviceInfo.BalancePattern, accountDeviceInfo.FaxPortNum, accountDeviceInfo.MediaSize, true);
						accountListValue.AddAccount(temp);

						// Each converted account is raised as its own result event, with Count 1
						// and the account attached.
						AccountsControllerResult response = new AccountsControllerResult();
						response.DeviceID = ipAddress;
						response.Result = true;
						response.Account = temp;
						response.Count = 1;
						if (cancleFlag)
						{
							break;
						}

						if (!cancleFlag)
						{
							GlobalEventArgs args = new GlobalEventArgs("ACCOUNT_CONTROLLER_RESULT");
							args.GetProperties().Add("ACCOUNT_CONTROLLER_RESULT", response);
							EventManagerFactory.GetEventManager().FireEvent("ACCOUNT_CONTROLLER_RESULT", this, args);
						}
					}
					if (getResponse.result == RESULT_CODE_TYPE.COMPLETED)
					{
						break;
					}
				}

				LogWriter.LogDebug("BRAVALIAAccountController.GetAccountList: List was gotten. try to destroy enumeration");
				// Destroying the enumeration frees the handle on the device. Failures here are
				// only logged, and the gathered list is still returned.
				try
				{
					destroy_account_information_enumerationRequest destroyRequest = new destroy_account_information_enumerationRequest();
					destroyRequest.enumeration = enmresponse.enumeration;
					this.service.destroy_account_information_enumeration(destroyRequest);
				}
				catch (Exception ex)
				{
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetAccountList.Exceprion.Message: {0}", new object[] { ex.Message });
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetAccountList.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				}
			}
			catch (Exception ex)
			{
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetAccountList.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.GetAccountList.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
			finally
			{
				eventManager.RemoveHandler("ACCOUNT_CONTROLLER_CANCLE_EVENT", cancleHandler);
			}

			LogWriter.LogDebug("BRAVALIAAccountController.GetAccountList: GetAccountList finished.");
			return accountListValue;
		}

		/// <summary>
		/// Unlock security of the device by logging in.
		/// </summary>
		/// <returns>Always true</returns>
		public override bool UnlockSecurity()
		{
			// The account methods here do not log in themselves, and the constructor ends logged
			// out. This method must therefore be called before them to put a token on the proxies.
			// A failed login throws AccountAuthenticationException rather than returning false.
			this.Login();
			return true;
		}

		/// <summary>
		/// Lock security of the device by logging out.
		/// </summary>
		/// <returns>Always true</returns>
		public override bool LockSecurity()
		{
			// Logout ignores device errors, so this returns true even when the device logout
			// failed.
			this.Logout();
			return true;
		}

		/// <summary>
		/// Get AccountModel object. AccountModel has Max account numbers and model information.
		/// </summary>
		/// <returns>AccountModel object</returns>
		public override AccountModel GetModelInfo()
		{
			// This returns the inherited accountMdoel. The constructor calls it before
			// StartService and stores the result in modelInf.
			return this.accountMdoel;
		}

		private AccountsDeviceValue GetDeviceAccountSettingsFromSNMP(AccountsDeviceValue value)
		{
			// Fills the SNMP-only fields of the passed object and returns it. The bare catch
			// swallows every exception, including the one thrown when unlock fails, so a failed
			// SNMP read returns the object with whatever fields were set before the failure.
			try
			{
				SNMPAccountController sac = SNMPAccountController.Create(this.adaptorParams, this.deviceID, this.ipAddress);
				if (sac.UnlockSecurity())
				{
					value.MfpModel = sac.IsMfpModel();
					value.FaxPortNum = sac.GetFaxPortNum();
					value.Japan_Metric = sac.GetJapanMetric();
					value.AccountsNum = sac.GetAccountCount();
					value.CountLimit_Base = sac.CountLimitBase();
					value.CountLimit_Max = sac.CountLimitMax();
					value.MediaSizeList = sac.GetMediaNameList();
					value.MediaTypeList = sac.GetMediaTypeList();
				}
				else
				{
					LogWriter.LogError("BRAVALIAAccountController.SnmpSetting: UnlockSecurity");
					throw new AccountOperatorException("exc_obtain_counter_base", OperationStatusInfo.ACCOUNT_CONTROLLER_OBTAIN_COUNTER_BASE);
				}
				return value;
			}
			catch
			{
				return value;
			}
		}
		/// <summary>
		/// Login to the device
		/// </summary>
		private void Login()

		{
			LogWriter.LogDebug("BRAVALIAAccountController.Login: Login called.");

			// A null account proxy means the service was never started or was dropped by
			// EndService. It is reported as an authentication exception with the timeout status.
			if (this.service == null)
			{
				LogWriter.LogError("BRAVALIAAccountController.Login: service == null.");
				throw new AccountAuthenticationException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
			}

			try
			{
				// On success, the same token is given to both proxies. A lockout or any other
				// result throws.
				LoginResult result = loginController.Login(true);
				switch (result.ResultCode)
				{
					case LoginResult.LoginResultCodeType.Success:
						this.deviceService.UserToken = result.UserToken;
						this.service.UserToken = result.UserToken;
						break;
					case LoginResult.LoginResultCodeType.AccountLockoutError:
						LogWriter.LogErrorWithArgs("BRAVALIAAccountController.Login: statusResponse.result == {0}", new object[] { LoginResult.LoginResultCodeType.AccountLockoutError.ToString() });
						throw new AccountAuthenticationException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
					default:
						LogWriter.LogErrorWithArgs("BRAVALIAAccountController.Login: loginResponse.result == {0}", new object[] { LoginResult.LoginResultCodeType.AuthenticationError.ToString() });
						throw new AccountAuthenticationException("Authentication failed. Verify the User list user name and password in Communication Settings and try again.", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT_WITHOUT_MESSAGE);
				}
				LogWriter.LogDebug("BRAVALIAAccountController.Login: Login called. service.UserToken was set.");

			}
			catch (Exception ex)
			{
				// Every exception in the try ends here, including the two thrown by the switch.
				// The account proxy token is cleared, and callers always receive the generic
				// authentication-failure exception with the TIMEOUT_WITHOUT_MESSAGE status.
				this.service.UserToken = null;
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.Login: Exeption.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.Login: Exeption.StackTrace: {0}", new object[] { ex.StackTrace });
				throw new AccountAuthenticationException("Authentication failed. Verify the User list user name and password in Communication Settings and try again.", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT_WITHOUT_MESSAGE);
			}
			LogWriter.LogDebug("BRAVALIAAccountController.Login: Login Finished.");
		}

		/// <summary>
		/// Logout from the device
		/// </summary>
		private void Logout()
		{
			LogWriter.LogDebug("BRAVALIAAccountController.Logout: Logout called.");

			// Without a proxy there is nothing to do. The device logout is attempted only when a
			// token exists, its errors are ignored, and the account proxy token is cleared either
			// way.
			if (this.service == null)
			{
				return;
			}
			try
			{
				if (this.service.UserToken != null)
				{
					loginController.Logout(this.service.UserToken);
					LogWriter.LogDebug("BRAVALIAAccountController.Logout: Logout called. : service.UserToken was released.");

				}
			}
			catch (Exception)
			{
				// Called Logout before Login, ignored
			}

			this.service.UserToken = null;
			LogWriter.LogDebug("BRAVALIAAccountController.Logout: Logout Finished.");
		}


		/// <summary>
		/// Initilize all service classes
		/// </summary>
		private void StartService()
		{
			// The generated proxies carry a fixed default base address. Replacing it with the
			// configured Uri points every web method of the proxy at the target device.
			this.service = new AccountManagementService();
			this.service.Url = this.service.Url.Replace("http://127.0.0.1:9090", this.soapSoapParams.Uri);
			this.service.Timeout = this.soapSoapParams.SoapTimeout;
			// A failure to build the device-setting proxy is only logged. Accounting still works,
			// and the job accounting reads and writes then fail inside their own try blocks.
			try
			{
				this.deviceService = new DeviceSettingService();
				this.deviceService.Url = this.deviceService.Url.Replace("http://127.0.0.1:9090", this.soapSoapParams.Uri);
				this.deviceService.Timeout = this.soapSoapParams.SoapTimeout;
			}
			catch (Exception ex)
			{
				LogWriter.LogDebug(string.Format("BRAVALIAAccountController.StartService: DeviceSettingService was not created. Exception:{0}",ex));
			}

			// Logging in and straight out checks the credentials while the object is built, so a
			// bad user name or password surfaces as an exception from Create. The controller is
			// then left without a token until UnlockSecurity.
			this.Login();
			this.Logout();
		}

		/// <summary>
		/// Release all service object
		/// </summary>
		private void EndService()
		{
			// After this, Login throws because the account proxy is null, so the instance cannot
			// be unlocked again.
			this.Logout();
			this.service = null;
			this.deviceService = null;
		}

		/// <summary>
		/// Set contents of AccountsValue object from ACCOUNT_INFORMATION_ENTRY object.
		/// </summary>
		/// <param name="accountsValue">getListResponse.account_information[n]</param>
		/// <returns>AccountsValue object which has device's account settings</returns>
		/// <exception cref="AccountOperatorException">call this if errors are occured. info: 3</exception>
		private AccountsValue GetAccountInformation(AccountsValue accountsValue, ACCOUNT_INFORMATION_ENTRY getobject)
		{
			// Converts one device entry into the passed AccountsValue and returns that object. The
			// device name "others-department" becomes the display name "Other" and an empty sub
			// name. A null name or furigana leaves the existing value.
			accountsValue.AccountID = getobject.group.code;
			if (getobject.group.name != null)
			{
				if (getobject.group.name.Equals("others-department"))
				{
					accountsValue.AccountName = "Other";
				}
				else
				{
					accountsValue.AccountName = getobject.group.name;
				}
			}
			if (getobject.group.furigana != null)
			{
				if (getobject.group.furigana.Equals("others-department"))
				{
					accountsValue.AccountSubName = String.Empty;
				}
				else
				{
					accountsValue.AccountSubName = getobject.group.furigana;
				}
			}

			// The fax port values are crossed: ON1 maps to Fax2Restricted and ON2 to
			// Fax1Restricted. CreateSetData sends them back the same way. A missing limit block
			// gives Other.
			if (getobject.limit != null)
			{
				switch (getobject.limit.limit_fax_port)
				{
					case LIMIT_FAX_PORT_TYPE.ON1:
						accountsValue.FaxPortRestriction = faxPortRestrictions.Fax2Restricted;
						break;
					case LIMIT_FAX_PORT_TYPE.ON2:
						accountsValue.FaxPortRestriction = faxPortRestrictions.Fax1Restricted;
						break;
					case LIMIT_FAX_PORT_TYPE.OFF:
						accountsValue.FaxPortRestriction = faxPortRestrictions.NotRestricted;
						break;
					default:
						accountsValue.FaxPortRestriction = faxPortRestrictions.Other;
						break;
				}
			}
			else
			{
				accountsValue.FaxPortRestriction = faxPortRestrictions.Other;
			}

			// The balance objects are rebuilt from AccountIndex, so limits from earlier reads are
			// discarded. Only counter kinds present in limit_setting are then filled. Each entry's
			// count goes to the item value and its mode to the limit value: LIMIT_TYPE_1 is
			// Disable, LIMIT_TYPE_2 is ConsiderMinus, OFF is Enable, and anything else is Other.
			accountsValue.BalItemValue = new AccountsBalanceItemValue(accountsValue.AccountIndex);
			accountsValue.BalLimitValue = new AccountsBalanceLimitValue(accountsValue.AccountIndex);
			// Without a limit block, an empty array is iterated, leaving the new balance objects
			// as they were constructed.
			foreach (RESTRICTION_SETTING_ENTRY entry in (getobject.limit != null ? getobject.limit.limit_setting : new RESTRICTION_SETTING_ENTRY[0]))
			{
				switch (entry.kind)
				{
					case COUNTER_KIND_TYPE.TOTAL_PRINT:
						accountsValue.BalItemValue.BalItem_TotalPrint = (int)entry.count;
						switch (entry.mode)
						{
							case LIMIT_TYPE.LIMIT_TYPE_1:
								accountsValue.BalLimitValue.BalLim_TotalPrint = balanceLimits.Disable;
								break;
							case LIMIT_TYPE.LIMIT_TYPE_2:
								accountsValue.BalLimitValue.BalLim_TotalPrint = balanceLimits.ConsiderMinus;
								break;
							case LIMIT_TYPE.OFF:
								accountsValue.BalLimitValue.BalLim_TotalPrint = balanceLimits.Enable;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_TotalPrint = balanceLimits.Other;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.TOTAL_FULLCOLOR_PRINT:
						accountsValue.BalItemValue.BalItem_TotalFullColorPrint = (int)entry.count;
						switch (entry.mode)
						{
							case LIMIT_TYPE.LIMIT_TYPE_1:
								accountsValue.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.Disable;
								break;
							case LIMIT_TYPE.LIMIT_TYPE_2:
								accountsValue.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.ConsiderMinus;
								break;
							case LIMIT_TYPE.OFF:
								accountsValue.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.Enable;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_TotalFullColorPrint = balanceLimits.Other;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.TOTAL_MONOCOLOR_PRINT:
						accountsValue.BalItemValue.BalItem_TotalMonoColorPrint = (int)entry.count;
						switch (entry.mode)
						{
							case LIMIT_TYPE.LIMIT_TYPE_1:
								accountsValue.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.Disable;
								break;
							case LIMIT_TYPE.LIMIT_TYPE_2:
								accountsValue.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.ConsiderMinus;
								break;
							case LIMIT_TYPE.OFF:
								accountsValue.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.Enable;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_TotalMonoColorPrint = balanceLimits.Other;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.COPY_TOTAL:
						accountsValue.BalItemValue.BalItem_CopyTotal = (int)entry.count;
						switch (entry.mode)
						{
							case LIMIT_TYPE.LIMIT_TYPE_1:
								accountsValue.BalLimitValue.BalLim_CopyTotal = balanceLimits.Disable;
								break;
							case LIMIT_TYPE.LIMIT_TYPE_2:
								accountsValue.BalLimitValue.BalLim_CopyTotal = balanceLimits.ConsiderMinus;
								break;
							case LIMIT_TYPE.OFF:
								accountsValue.BalLimitValue.BalLim_CopyTotal = balanceLimits.Enable;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_CopyTotal = balanceLimits.Other;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.COPY_FULLCOLOR:
						accountsValue.BalItemValue.BalItem_CopyFullColor = (int)entry.count;
						switch (entry.mode)
						{
							case LIMIT_TYPE.LIMIT_TYPE_1:
								accountsValue.BalLimitValue.BalLim_CopyFullColor = balanceLimits.Disable;
								break;
							case LIMIT_TYPE.LIMIT_TYPE_2:
								accountsValue.BalLimitValue.BalLim_CopyFullColor = balanceLimits.ConsiderMinus;
								break;
							case LIMIT_TYPE.OFF:
								accountsValue.BalLimitValue.BalLim_CopyFullColor = balanceLimits.Enable;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_CopyFullColor = balanceLimits.Other;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.COPY_MONOCOLOR:
						accountsValue.BalItemValue.BalItem_CopyMonoColor = (int)entry.count;
						switch (entry.mode)
						{
							case LIMIT_TYPE.LIMIT_TYPE_1:
								accountsValue.BalLimitValue.BalLim_CopyMonoColor = balanceLimits.Disable;
								break;
							case LIMIT_TYPE.LIMIT_TYPE_2:
								accountsValue.BalLimitValue.BalLim_CopyMonoColor = balanceLimits.ConsiderMinus;
								break;
							case LIMIT_TYPE.OFF:
								accountsValue.BalLimitValue.BalLim_CopyMonoColor = balanceLimits.Enable;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_CopyMonoColor = balanceLimits.Other;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.PRINTER_TOTAL:
						accountsValue.BalItemValue.BalItem_PrinterTotal = (int)entry.count;
						switch (entry.mode)
						{
							case LIMIT_TYPE.LIMIT_TYPE_1:
								accountsValue.BalLimitValue.BalLim_PrinterTotal = balanceLimits.Disable;
								break;
							case LIMIT_TYPE.LIMIT_TYPE_2:
								accountsValue.BalLimitValue.BalLim_PrinterTotal = balanceLimits.ConsiderMinus;
								break;
							case LIMIT_TYPE.OFF:
								accountsValue.BalLimitValue.BalLim_PrinterTotal = balanceLimits.Enable;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_PrinterTotal = balanceLimits.Other;
								break;
						}
						break;
					// PRINTER_FC fills BalItem_PrinterColor and BalLim_PrinterFullColor, the pair
					// that CreateSetData reads when it sends PRINTER_FC.
					case COUNTER_KIND_TYPE.PRINTER_FC:
						accountsValue.BalItemValue.BalItem_PrinterColor = (int)entry.count;
						switch (entry.mode)
						{
							case LIMIT_TYPE.LIMIT_TYPE_1:
								accountsValue.BalLimitValue.BalLim_PrinterFullColor = balanceLimits.Disable;
								break;
							case LIMIT_TYPE.LIMIT_TYPE_2:
								accountsValue.BalLimitValue.BalLim_PrinterFullColor = balanceLimits.ConsiderMinus;
								break;
							case LIMIT_TYPE.OFF:
								accountsValue.BalLimitValue.BalLim_PrinterFullColor = balanceLimits.Enable;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_PrinterFullColor = balanceLimits.Other;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.SCAN_OTHER:
						accountsValue.BalItemValue.BalItem_ScanOther = (int)entry.count;
						switch (entry.mode)
						{
							case LIMIT_TYPE.LIMIT_TYPE_1:
								accountsValue.BalLimitValue.BalLim_ScanOther = balanceLimits.Disable;
								break;
							case LIMIT_TYPE.LIMIT_TYPE_2:
								accountsValue.BalLimitValue.BalLim_ScanOther = balanceLimits.ConsiderMinus;
								break;
							case LIMIT_TYPE.OFF:
								accountsValue.BalLimitValue.BalLim_ScanOther = balanceLimits.Enable;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_ScanOther = balanceLimits.Other;
								break;
						}
						break;
					case COUNTER_KIND_TYPE.FAX_SEND:
						accountsValue.BalItemValue.BalItem_FaxSend = (int)entry.count;
						switch (entry.mode)
						{
							case LIMIT_TYPE.LIMIT_TYPE_1:
								accountsValue.BalLimitValue.BalLim_FaxSend = balanceLimits.Disable;
								break;
							case LIMIT_TYPE.LIMIT_TYPE_2:
								accountsValue.BalLimitValue.BalLim_FaxSend = balanceLimits.ConsiderMinus;
								break;
							case LIMIT_TYPE.OFF:
								accountsValue.BalLimitValue.BalLim_FaxSend = balanceLimits.Enable;
								break;
							default:
								accountsValue.BalLimitValue.BalLim_FaxSend = balanceLimits.Other;
								break;
						}
						break;
				}
			}
			return accountsValue;
		}

		public AccountsValue GetAccountInformation(AccountsValue accountsValue, string accountCode)
		{
			LogWriter.LogDebug("BRAVALIAAccountController.GetAccountInformation: Get getResponse.");

			// Looks up one account by code with search_account_information_by_code, then reuses
			// the entry converter above. "Other" is sent as "OTHER". After conversion, a name of
			// "OTHER" is shown as "Other" and a sub name of "OTHER" as empty, alongside the
			// converter's own "others-department" handling.
			if (accountCode == "Other")
				accountCode = "OTHER";

			search_account_information_by_codeRequest request = new search_account_information_by_codeRequest();
			request.code = accountCode;
			search_account_information_by_codeResponse getResponse = service.search_account_information_by_code(request);

			if (getResponse.result != RESULT_CODE_TYPE.OK)
			{
				if (getResponse.result == RESULT_CODE_TYPE.NO_SUCH_CODE)
				{
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", new object[] { getResponse.result.ToString() });
					throw new AccountOperatorException("exc_nosuch_account", OperationStatusInfo.ACCOUNT_CONTROLLER_NOSUCH_ACCOUNT);
				}
				else
				{
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", new object[] { getResponse.result.ToString() });
					throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
				}
			}

			accountsValue = this.GetAccountInformation(accountsValue, getResponse.account_information);

			if (accountsValue.AccountName == "OTHER")
			{
				accountsValue.AccountName = "Other";
			}
			if (accountsValue.AccountSubName == "OTHER")
			{
				accountsValue.AccountSubName = string.Empty;
			}
			return accountsValue;
		}

		/// <summary>
		/// Create the data to register with the device from AccountsValue array.
		/// </summary>
		/// <param name="accounts">AccountsValue array. The data to register with the device</param>
		/// <param name="updateData">Array that receives the register data</param>
		/// <param name="isAdding">true when adding new accounts, false when updating existing ones</param>
		/// <returns>Account register data to register with the device</returns>
		private ACCOUNT_INFORMATION_ENTRY[] CreateSetData(AccountsValue[] accounts, ACCOUNT_INFORMATION_ENTRY[] updateData, bool isAdding)
		{
			try
			{
				// Device settings are read once per call and decide which limit kinds are sent, so
				// each batch costs an SNMP read and two SOAP reads. Each account becomes the entry
				// at the same index in updateData, whose length must be at least accounts.Length.
				AccountsDeviceValue accountDeviceInfo = new AccountsDeviceValue();
				accountDeviceInfo = GetDeviceAccountSettings();
				for (int i = 0; i < accounts.Length; i++)
				{
					updateData[i] = new ACCOUNT_INFORMATION_ENTRY();
					updateData[i].group = new ACCOUNT_GROUP_ENTRY();
					updateData[i].limit = new ACCOUNT_RESTRICTION_SETTING_ENTRY();
				}

				int j = 0;
				foreach (AccountsValue value in accounts)
				{
					updateData[j].group = new ACCOUNT_GROUP_ENTRY();
					updateData[j].limit = new ACCOUNT_RESTRICTION_SETTING_ENTRY();

					updateData[j].group.code = value.AccountID;
					if (updateData[j].group.code == "Other")
						updateData[j].group.code = "OTHER";
					// When adding, names are sent only for Caption models and codes other than
					// OTHER. Empty names fall back to the code, and empty sub names fall back to
					// the name. For example, AccountID "1234" with AccountName and AccountSubName
					// both "" gives name "1234" and furigana first "", then "1234".
					if (isAdding)
					{
						if (updateData[j].group.code != "OTHER" && this.modelInf.Caption)
						{
							if (string.IsNullOrEmpty(value.AccountName))
							{
								updateData[j].group.name = value.AccountID;
							}
							else
							{
								updateData[j].group.name = value.AccountName;
							}
							if (string.IsNullOrEmpty(value.AccountSubName))
							{
								updateData[j].group.furigana = value.AccountName;
							}
							else
							{
								updateData[j].group.furigana = value.AccountSubName;
							}

							if (updateData[j].group.name == string.Empty)
							{
								updateData[j].group.name = updateData[j].group.code;
							}

							if (updateData[j].group.furigana == string.Empty)
							{
								updateData[j].group.furigana = updateData[j].group.name;
							}
						}
					}
					else
					{
						// When updating, only non-empty names are sent, so an empty input leaves
						// that field unset in the request.
						if (!string.IsNullOrEmpty(value.AccountName))
						{
							updateData[j].group.name = value.AccountName;
						}
						if (!string.IsNullOrEmpty(value.AccountSubName))
						{
							updateData[j].group.furigana = value.AccountSubName;
						}
					}

					if (value.BalItemValue != null)
					{
						// The fax port restriction is sent only when the device reports exactly
						// two fax ports. It uses the crossed mapping that GetAccountInformation
						// reverses.
						if (value.FaxPortRestriction != faxPortRestrictions.Other)
						{
							if (accountDeviceInfo.FaxPortNum == 2)
							{
								switch (value.FaxPortRestriction)
								{
									case faxPortRestrictions.Fax2Restricted:
										updateData[j].limit.limit_fax_port = LIMIT_FAX_PORT_TYPE.ON1;
										updateData[j].limit.limit_fax_portSpecified = true;
										break;
									case faxPortRestrictions.Fax1Restricted:
										updateData[j].limit.limit_fax_port = LIMIT_FAX_PORT_TYPE.ON2;
										updateData[j].limit.limit_fax_portSpecified = true;
										break;
									case faxPortRestrictions.NotRestricted:
										updateData[j].limit.limit_fax_port = LIMIT_FAX_PORT_TYPE.OFF;
										updateData[j].limit.limit_fax_portSpecified = true;
										break;
								}
							}
						}
						// paramCnt counts the limit kinds the fill pass below writes, and both
						// passes must test the same conditions. Otherwise cnt would run past the
						// array or leave null entries. Printer full colour and printer total need
						// the Group pattern or a non-MFP model. Fax send needs at least one fax
						// port. The three copy kinds need Group. Scan other needs an MFP. The
						// three total kinds need Detail.
						int paramCnt = 0;
						if (value.BalLimitValue.BalLim_PrinterFullColor != balanceLimits.Other)
						{
							if ((accountDeviceInfo.BalancePattern == balancePatterns.Group) || (!this.accountMdoel.IsMFP))
							{
								paramCnt++;
							}
						}
						if ((value.BalLimitValue.BalLim_FaxSend != balanceLimits.Other) && (accountDeviceInfo.FaxPortNum > 0))
						{
							paramCnt++;
						}
						if ((value.BalLimitValue.BalLim_CopyFullColor != balanceLimits.Other) && (accountDeviceInfo.BalancePattern == balancePatterns.Group))
						{
							paramCnt++;
						}
						if ((value.BalLimitValue.BalLim_CopyMonoColor != balanceLimits.Other) && (accountDeviceInfo.BalancePattern == balancePatterns.Group))
						{
							paramCnt++;
						}
						if ((value.BalLimitValue.BalLim_ScanOther != balanceLimits.Other) && (this.accountMdoel.IsMFP))
						{
							paramCnt++;
						}
						if ((value.BalLimitValue.BalLim_CopyTotal != balanceLimits.Other) && (accountDeviceInfo.BalancePattern == balancePatterns.Group))
						{
							paramCnt++;
						}
						if ((value.BalLimitValue.BalLim_TotalFullColorPrint != balanceLimits.Other) && (accountDeviceInfo.BalancePattern == balancePatterns.Detail))
						{
							paramCnt++;
						}
						if ((value.BalLimitValue.BalLim_TotalMonoColorPrint != balanceLimits.Other) && (accountDeviceInfo.BalancePattern == balancePatterns.Detail))
						{
							paramCnt++;
						}
						if ((value.BalLimitValue.BalLim_TotalPrint != balanceLimits.Other) && (accountDeviceInfo.BalancePattern == balancePatterns.Detail))
						{
							paramCnt++;
						}
						if ((value.BalLimitValue.BalLim_PrinterTotal != balanceLimits.Other) && ((accountDeviceInfo.BalancePattern == balancePatterns.Group) || (!this.accountMdoel.IsMFP)))
						{
							paramCnt++;
						}

						// For example, on an MFP with the Group pattern and one fax port, an
						// account whose limits are all set to something other than Other gets
						// seven entries: printer full colour, fax send, copy full colour, copy
						// mono, scan other, copy total and printer total.
						updateData[j].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[paramCnt];
						// When no kind qualifies, one entry is still sent. It is TOTAL_PRINT for
						// an MFP with the Detail pattern and COPY_TOTAL otherwise. Adding sends it
						// with mode OFF and no count set. Updating first reads the account from
						// the device and resends its current mode and count, so the device's limit
						// is kept.
						if (paramCnt == 0)
						{
							AccountsValue allowAccInfo = new AccountsValue(value.AccountID);
							if (isAdding.Equals(false))
							{
								allowAccInfo = this.GetAccountInformation(allowAccInfo, value.AccountID);
							}
							if (this.modelInf.IsMFP && (accountDeviceInfo.BalancePattern == balancePatterns.Group))
							{
								updateData[j].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[1];
								updateData[j].limit.limit_setting[0] = new RESTRICTION_SETTING_ENTRY();
								updateData[j].limit.limit_setting[0].kind = COUNTER_KIND_TYPE.COPY_TOTAL;
								if (isAdding.Equals(true))
								{
									updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.OFF;
								}
								else
								{
									switch (allowAccInfo.BalLimitValue.BalLim_CopyTotal)
									{
										case balanceLimits.Disable:
											updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.LIMIT_TYPE_1;
											break;
										case balanceLimits.ConsiderMinus:
											updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.LIMIT_TYPE_2;
											break;
										case balanceLimits.Enable:
											updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.OFF;
											break;
									}
									updateData[j].limit.limit_setting[0].count = (uint)allowAccInfo.BalItemValue.BalItem_CopyTotal;
								}
							}
							else if (this.modelInf.IsMFP && (accountDeviceInfo.BalancePattern == balancePatterns.Detail))
							{
								updateData[j].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[1];
								updateData[j].limit.limit_setting[0] = new RESTRICTION_SETTING_ENTRY();
								updateData[j].limit.limit_setting[0].kind = COUNTER_KIND_TYPE.TOTAL_PRINT;
								if (isAdding.Equals(true))
								{
									updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.OFF;
								}
								else
								{
									switch (allowAccInfo.BalLimitValue.BalLim_TotalPrint)
									{
										case balanceLimits.Disable:
											updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.LIMIT_TYPE_1;
											break;
										case balanceLimits.ConsiderMinus:
											updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.LIMIT_TYPE_2;
											break;
										case balanceLimits.Enable:
											updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.OFF;
											break;
									}
									updateData[j].limit.limit_setting[0].count = (uint)allowAccInfo.BalItemValue.BalItem_TotalPrint;
								}
							}
							else
							{
								updateData[j].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[1];
								updateData[j].limit.limit_setting[0] = new RESTRICTION_SETTING_ENTRY();
								updateData[j].limit.limit_setting[0].kind = COUNTER_KIND_TYPE.COPY_TOTAL;
								if (isAdding.Equals(true))
								{
									updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.OFF;
								}
								else
								{
									switch (allowAccInfo.BalLimitValue.BalLim_CopyTotal)
									{
										case balanceLimits.Disable:
											updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.LIMIT_TYPE_1;
											break;
										case balanceLimits.ConsiderMinus:
											updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.LIMIT_TYPE_2;
											break;
										case balanceLimits.Enable:
											updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.OFF;
											break;
									}
									updateData[j].limit.limit_setting[0].count = (uint)allowAccInfo.BalItemValue.BalItem_CopyTotal;
								}
							}
						}
						else
						{
							for (int i = 0; i < paramCnt; i++)
							{
								updateData[j].limit.limit_setting[i] = new RESTRICTION_SETTING_ENTRY();
							}

							// cnt is the write position in limit_setting. A count of -1 is sent as
							// the device's CountLimit_Max, and any other value is cast to uint.
							// Modes map Disable to LIMIT_TYPE_1, ConsiderMinus to LIMIT_TYPE_2 and
							// Enable to OFF, the inverse of GetAccountInformation. For example, a
							// printer colour item of -1 with CountLimit_Max 99999 is sent as
							// 99999.
							int cnt = 0;
							if (value.BalLimitValue.BalLim_PrinterFullColor != balanceLimits.Other)
							{
								if ((accountDeviceInfo.BalancePattern == balancePatterns.Group) || (!this.accountMdoel.IsMFP))
								{
									updateData[j].limit.limit_setting[cnt].kind = COUNTER_KIND_TYPE.PRINTER_FC;
									if (value.BalItemValue.BalItem_PrinterColor == -1)
									{
										updateData[j].limit.limit_setting[cnt].count = (uint)accountDeviceInfo.CountLimit_Max;
									}
									else
									{
										updateData[j].limit.limit_setting[cnt].count = (uint)value.BalItemValue.BalItem_PrinterColor;
									}
									switch (value.BalLimitValue.BalLim_PrinterFullColor)
									{
										case balanceLimits.Disable:
											updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_1;
											break;
										case balanceLimits.ConsiderMinus:
											updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_2;
											break;
										case balanceLimits.Enable:
											updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.OFF;
											break;
									}
									cnt++;
								}
							}
							// The fax send limit goes out whenever the device reports at least one
							// fax port, unlike the fax port restriction above, which needs exactly
							// two.
							if ((value.BalLimitValue.BalLim_FaxSend != balanceLimits.Other) && (accountDeviceInfo.FaxPortNum > 0))
							{
								updateData[j].limit.limit_setting[cnt].kind = COUNTER_KIND_TYPE.FAX_SEND;
								if (value.BalItemValue.BalItem_FaxSend == -1)
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)accountDeviceInfo.CountLimit_Max;
								}
								else
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)value.BalItemValue.BalItem_FaxSend;
								}
								switch (value.BalLimitValue.BalLim_FaxSend)
								{
									case balanceLimits.Disable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_1;
										break;
									case balanceLimits.ConsiderMinus:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_2;
										break;
									case balanceLimits.Enable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.OFF;
										break;
								}
								cnt++;
							}
							if ((value.BalLimitValue.BalLim_CopyFullColor != balanceLimits.Other) && (accountDeviceInfo.BalancePattern == balancePatterns.Group))
							{
								updateData[j].limit.limit_setting[cnt].kind = COUNTER_KIND_TYPE.COPY_FULLCOLOR;
								if (value.BalItemValue.BalItem_CopyFullColor == -1)
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)accountDeviceInfo.CountLimit_Max;
								}
								else
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)value.BalItemValue.BalItem_CopyFullColor;
								}
								switch (value.BalLimitValue.BalLim_CopyFullColor)
								{
									case balanceLimits.Disable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_1;
										break;
									case balanceLimits.ConsiderMinus:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_2;
										break;
									case balanceLimits.Enable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.OFF;
										break;
								}
								cnt++;
							}
							if ((value.BalLimitValue.BalLim_CopyMonoColor != balanceLimits.Other) && (accountDeviceInfo.BalancePattern == balancePatterns.Group))
							{
								updateData[j].limit.limit_setting[cnt].kind = COUNTER_KIND_TYPE.COPY_MONOCOLOR;
								if (value.BalItemValue.BalItem_CopyMonoColor == -1)
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)accountDeviceInfo.CountLimit_Max;
								}
								else
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)value.BalItemValue.BalItem_CopyMonoColor;
								}
								switch (value.BalLimitValue.BalLim_CopyMonoColor)
								{
									case balanceLimits.Disable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_1;
										break;
									case balanceLimits.ConsiderMinus:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_2;
										break;
									case balanceLimits.Enable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.OFF;
										break;
								}
								cnt++;
							}
							// Scan other uses the inherited model's IsMFP flag, matching the test
							// that counted it.
							if ((value.BalLimitValue.BalLim_ScanOther != balanceLimits.Other) && (this.accountMdoel.IsMFP))
							{
								updateData[j].limit.limit_setting[cnt].kind = COUNTER_KIND_TYPE.SCAN_OTHER;
								if (value.BalItemValue.BalItem_ScanOther == -1)
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)accountDeviceInfo.CountLimit_Max;
								}
								else
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)value.BalItemValue.BalItem_ScanOther;
								}
								switch (value.BalLimitValue.BalLim_ScanOther)
								{
									case balanceLimits.Disable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_1;
										break;
									case balanceLimits.ConsiderMinus:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_2;
										break;
									case balanceLimits.Enable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.OFF;
										break;
								}
								cnt++;
							}
							if ((value.BalLimitValue.BalLim_CopyTotal != balanceLimits.Other) && (accountDeviceInfo.BalancePattern == balancePatterns.Group))
							{
								updateData[j].limit.limit_setting[cnt].kind = COUNTER_KIND_TYPE.COPY_TOTAL;
								if (value.BalItemValue.BalItem_CopyTotal == -1)
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)accountDeviceInfo.CountLimit_Max;
								}
								else
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)value.BalItemValue.BalItem_CopyTotal;
								}
								switch (value.BalLimitValue.BalLim_CopyTotal)
								{
									case balanceLimits.Disable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_1;
										break;
									case balanceLimits.ConsiderMinus:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_2;
										break;
									case balanceLimits.Enable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.OFF;
										break;
								}
								cnt++;
							}
							if ((value.BalLimitValue.BalLim_TotalFullColorPrint != balanceLimits.Other) && (accountDeviceInfo.BalancePattern == balancePatterns.Detail))
							{
								updateData[j].limit.limit_setting[cnt].kind = COUNTER_KIND_TYPE.TOTAL_FULLCOLOR_PRINT;
								if (value.BalItemValue.BalItem_TotalFullColorPrint == -1)
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)accountDeviceInfo.CountLimit_Max;
								}
								else
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)value.BalItemValue.BalItem_TotalFullColorPrint;
								}
								switch (value.BalLimitValue.BalLim_TotalFullColorPrint)
								{
									case balanceLimits.Disable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_1;
										break;
									case balanceLimits.ConsiderMinus:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_2;
										break;
									case balanceLimits.Enable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.OFF;
										break;
								}
								cnt++;
							}
							if ((value.BalLimitValue.BalLim_TotalMonoColorPrint != balanceLimits.Other) && (accountDeviceInfo.BalancePattern == balancePatterns.Detail))
							{
								updateData[j].limit.limit_setting[cnt].kind = COUNTER_KIND_TYPE.TOTAL_MONOCOLOR_PRINT;
								if (value.BalItemValue.BalItem_TotalMonoColorPrint == -1)
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)accountDeviceInfo.CountLimit_Max;
								}
								else
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)value.BalItemValue.BalItem_TotalMonoColorPrint;
								}
								switch (value.BalLimitValue.BalLim_TotalMonoColorPrint)
								{
									case balanceLimits.Disable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_1;
										break;
									case balanceLimits.ConsiderMinus:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_2;
										break;
									case balanceLimits.Enable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.OFF;
										break;
								}
								cnt++;
							}
							if ((value.BalLimitValue.BalLim_TotalPrint != balanceLimits.Other) && (accountDeviceInfo.BalancePattern == balancePatterns.Detail))
							{
								updateData[j].limit.limit_setting[cnt].kind = COUNTER_KIND_TYPE.TOTAL_PRINT;
								if (value.BalItemValue.BalItem_TotalPrint == -1)
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)accountDeviceInfo.CountLimit_Max;
								}
								else
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)value.BalItemValue.BalItem_TotalPrint;
								}
								switch (value.BalLimitValue.BalLim_TotalPrint)
								{
									case balanceLimits.Disable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_1;
										break;
									case balanceLimits.ConsiderMinus:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_2;
										break;
									case balanceLimits.Enable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.OFF;
										break;
								}
								cnt++;
							}
							if ((value.BalLimitValue.BalLim_PrinterTotal != balanceLimits.Other)
								&& ((accountDeviceInfo.BalancePattern == balancePatterns.Group) || (!this.accountMdoel.IsMFP)))
							{
								updateData[j].limit.limit_setting[cnt].kind = COUNTER_KIND_TYPE.PRINTER_TOTAL;
								if (value.BalItemValue.BalItem_PrinterTotal == -1)
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)accountDeviceInfo.CountLimit_Max;
								}
								else
								{
									updateData[j].limit.limit_setting[cnt].count = (uint)value.BalItemValue.BalItem_PrinterTotal;
								}
								switch (value.BalLimitValue.BalLim_PrinterTotal)
								{
									case balanceLimits.Disable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_1;
										break;
									case balanceLimits.ConsiderMinus:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.LIMIT_TYPE_2;
										break;
									case balanceLimits.Enable:
										updateData[j].limit.limit_setting[cnt].mode = LIMIT_TYPE.OFF;
										break;
								}
								cnt++;
							}
						}
					}
					else
					{
						// Without balance items, one default entry is sent as in the zero-count
						// case. When updating, the device lookup writes into the caller's value
						// object itself, so the passed AccountsValue comes back holding the
						// device's current names and limits.
						if (this.modelInf.IsMFP && (accountDeviceInfo.BalancePattern == balancePatterns.Group))
						{
							updateData[j].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[1];
							updateData[j].limit.limit_setting[0] = new RESTRICTION_SETTING_ENTRY();
							updateData[j].limit.limit_setting[0].kind = COUNTER_KIND_TYPE.COPY_TOTAL;
							AccountsValue allowAccInfo = new AccountsValue(value.AccountID);
							if (isAdding.Equals(false))
							{
								allowAccInfo = GetAccountInformation(value, value.AccountID);
								switch (allowAccInfo.BalLimitValue.BalLim_CopyTotal)
								{
									case balanceLimits.Disable:
										updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.LIMIT_TYPE_1;
										break;
									case balanceLimits.ConsiderMinus:
										updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.LIMIT_TYPE_2;
										break;
									case balanceLimits.Enable:
										updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.OFF;
										break;
								}
								updateData[j].limit.limit_setting[0].count = (uint)allowAccInfo.BalItemValue.BalItem_CopyTotal;
							}
							else
							{
								updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.OFF;
							}
						}
						else if (this.modelInf.IsMFP && (accountDeviceInfo.BalancePattern == balancePatterns.Detail))
						{
							updateData[j].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[1];
							updateData[j].limit.limit_setting[0] = new RESTRICTION_SETTING_ENTRY();
							updateData[j].limit.limit_setting[0].kind = COUNTER_KIND_TYPE.TOTAL_PRINT;
							AccountsValue allowAccInfo = new AccountsValue(value.AccountID);
							if (isAdding.Equals(false))
							{
								allowAccInfo = GetAccountInformation(value, value.AccountID);
								switch (allowAccInfo.BalLimitValue.BalLim_TotalPrint)
								{
									case balanceLimits.Disable:
										updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.LIMIT_TYPE_1;
										break;
									case balanceLimits.ConsiderMinus:
										updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.LIMIT_TYPE_2;
										break;
									case balanceLimits.Enable:
										updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.OFF;
										break;
								}
								updateData[j].limit.limit_setting[0].count = (uint)allowAccInfo.BalItemValue.BalItem_TotalPrint;
							}
							else
							{
								updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.OFF;
							}
						}
						else
						{
							updateData[j].limit.limit_setting = new RESTRICTION_SETTING_ENTRY[1];
							updateData[j].limit.limit_setting[0] = new RESTRICTION_SETTING_ENTRY();
							updateData[j].limit.limit_setting[0].kind = COUNTER_KIND_TYPE.COPY_TOTAL;
							AccountsValue allowAccInfo = new AccountsValue(value.AccountID);
							if (isAdding.Equals(false))
							{
								allowAccInfo = GetAccountInformation(value, value.AccountID);
								switch (allowAccInfo.BalLimitValue.BalLim_CopyTotal)
								{
									case balanceLimits.Disable:
										updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.LIMIT_TYPE_1;
										break;
									case balanceLimits.ConsiderMinus:
										updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.LIMIT_TYPE_2;
										break;
									case balanceLimits.Enable:
										updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.OFF;
										break;
								}
								updateData[j].limit.limit_setting[0].count = (uint)allowAccInfo.BalItemValue.BalItem_CopyTotal;
							}
							else
							{
								updateData[j].limit.limit_setting[0].mode = LIMIT_TYPE.OFF;
							}
						}
					}
					j++;
				}
			}
			catch (Exception ex)
			{
				// This uses the same error tail as the public methods, so a failed lookup inside
				// this method keeps its own exception and the caller's batch is not sent.
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.CreateSetData.Exceprion.Message: {0}", new object[] { ex.Message });
				LogWriter.LogErrorWithArgs("BRAVALIAAccountController.CreateSetData.Exceprion.StackTrace: {0}", new object[] { ex.StackTrace });
				if (ex is AccountControllerException)
				{
					throw ex;
				}
				else
				{
					throw new AccountOperatorException("exc_timeout", OperationStatusInfo.ACCOUNT_CONTROLLER_TIMEOUT);
				}
			}
			return updateData;
		}

		public AccountsValue GetCounters(AccountsValue value)
		{
			// Clears the cached page, reads all counters for value.AccountID with get_counter, and
			// copies each reported kind onto the matching field; unknown kinds are ignored.
			// AccountID is sent as it is, so callers pass the device form of the code.
			LogWriter.LogDebug("BRAVALIAAccountController.GetCounters: Get getResponse.");

			this.getListResponse = null;
			get_counterRequest request = new get_counterRequest();
			request.code = value.AccountID;
			get_counterResponse getResponse = service.get_counter(request);

			if (getResponse.result != RESULT_CODE_TYPE.OK)
			{
				if (getResponse.result == RESULT_CODE_TYPE.NO_SUCH_CODE)
				{
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", new object[] { getResponse.result.ToString() });
					throw new AccountOperatorException("exc_nosuch_account", OperationStatusInfo.ACCOUNT_CONTROLLER_NOSUCH_ACCOUNT);
				}
				else
				{
					LogWriter.LogErrorWithArgs("BRAVALIAAccountController.EditAccount: update_accountResponse.result == {0}", new object[] { getResponse.result.ToString() });
					throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.ACCOUNT_CONTROLLER_UNEXPECTED);
				}
			}

			// Device counts are cast to int one by one. A kind the device does not report leaves
			// its field unchanged.
			foreach (ACCOUNT_COUNTER_ENTRY counter in getResponse.counter)
			{
				switch (counter.kind)
				{
					case COUNTER_KIND_TYPE.TOTAL_PRINT:
						value.Count_TotalPrint = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.TOTAL_FULLCOLOR_PRINT:
						value.Count_TotalFullColorPrint = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.COPY_FULLCOLOR:
						value.Count_CopyFullColor = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.COPY_FULLCOLOR1:
						value.Count_CopyFullColor1 = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.COPY_FULLCOLOR2:
						value.Count_CopyFullColor2 = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.COPY_FULLCOLOR3:
						value.Count_CopyFullColor3 = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.COPY_MONOCOLOR:
						value.Count_CopyMonoColor = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.COPY_BLACKWHITE:
						value.Count_CopyBlackWhite = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.PRINTER_FC:
						value.Count_PrinterFullColor = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.PRINTER_FC1:
						value.Count_PrinterFullColor1 = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.PRINTER_FC2:
						value.Count_PrinterFullColor2 = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.PRINTER_FC3:
						value.Count_PrinterFullColor3 = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.PRINTER_BLACKWHITE:
						value.Count_PrinterBlackWhite = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.SCAN_COPY:
						value.Count_ScanCopy = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.SCAN_FAX:
						value.Count_ScanFax = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.SCAN_OTHER:
						value.Count_ScanOther = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.FAX_SEND_TIME:
						value.FaxSendTime = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.FAX_SEND:
						value.Count_FaxSend = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.FAX_RECEIVE_PRINT:
						value.Count_FaxReceivePrint = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.DUPLEX:
						value.Count_Duplex = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.SIMPLEX:
						value.Count_Simplex = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.NUPNONE:
						value.Count_NupNone = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.NUP2IN1:
						value.Count_NupTwoInOne = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.NUP4IN1:
						value.Count_NupFourInOne = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.MEDIA1:
						value.Count_Media1 = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.MEDIA2:
						value.Count_Media2 = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.MEDIA3:
						value.Count_Media3 = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.MEDIA4:
						value.Count_Media4 = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.MEDIA5:
						value.Count_Media5 = (int)counter.count;
						break;
					case COUNTER_KIND_TYPE.MEDIA_OTHER:
						value.Count_MediaOther = (int)counter.count;
						break;
					default:
						break;
				}
			}
			// calc

			if (value.Count_PrinterFullColor != -1 || value.Count_PrinterBlackWhite != -1)
			{
				// The derived totals treat -1 as not reported. PrinterTotal and CopyTotal are
				// recomputed from their parts whenever any part is present, replacing any earlier
				// value. For example, PrinterFullColor 120 with PrinterBlackWhite -1 gives
				// PrinterTotal 120.
				value.Count_PrinterTotal = 0;
				if (value.Count_PrinterFullColor != -1)
				{
					value.Count_PrinterTotal += value.Count_PrinterFullColor;
				}
				if (value.Count_PrinterBlackWhite != -1)
				{
					value.Count_PrinterTotal += value.Count_PrinterBlackWhite;
				}
			}

			if (value.Count_CopyFullColor != -1 || value.Count_CopyMonoColor != -1 || value.Count_CopyBlackWhite != -1)
			{
				value.Count_CopyTotal = 0;
				if (value.Count_CopyFullColor != -1)
				{
					value.Count_CopyTotal += value.Count_CopyFullColor;
				}
				if (value.Count_CopyMonoColor != -1)
				{
					value.Count_CopyTotal += value.Count_CopyMonoColor;
					// TotalMonoColorPrint is not read from the counter list and is taken from
					// CopyMonoColor only.
					value.Count_TotalMonoColorPrint = 0;
					value.Count_TotalMonoColorPrint = value.Count_CopyMonoColor;
				}
				if (value.Count_CopyBlackWhite != -1)
				{
					value.Count_CopyTotal += value.Count_CopyBlackWhite;
				}
			}

			// The full-colour totals and TotalPrint are filled only while still -1, so a counter
			// sent by the device wins. TotalPrint is built from the printer and copy totals
			// computed just above. For example, PrinterTotal 120 and CopyTotal 30 give 150 when
			// TOTAL_PRINT was absent.
			if (value.Count_TotalFullColorPrint == -1)
			{
				if (value.Count_CopyFullColor != -1 || value.Count_PrinterFullColor != -1)
				{
					value.Count_TotalFullColorPrint = 0;
					if (value.Count_CopyFullColor != -1)
					{
						value.Count_TotalFullColorPrint += value.Count_CopyFullColor;
					}
					if (value.Count_PrinterFullColor != -1)
					{
						value.Count_TotalFullColorPrint += value.Count_PrinterFullColor;
					}
				}
			}
			if (value.Count_TotalFullColor1 == -1)
			{
				if (value.Count_CopyFullColor1 != -1 || value.Count_PrinterFullColor1 != -1)
				{
					value.Count_TotalFullColor1 = 0;
					if (value.Count_CopyFullColor1 != -1)
					{
						value.Count_TotalFullColor1 += value.Count_CopyFullColor1;
					}
					if (value.Count_PrinterFullColor1 != -1)
					{
						value.Count_TotalFullColor1 += value.Count_PrinterFullColor1;
					}
				}
			}
			if (value.Count_TotalFullColor2 == -1)
			{
				if (value.Count_CopyFullColor2 != -1 || value.Count_PrinterFullColor2 != -1)
				{
					value.Count_TotalFullColor2 = 0;
					if (value.Count_CopyFullColor2 != -1)
					{
						value.Count_TotalFullColor2 += value.Count_CopyFullColor2;
					}
					if (value.Count_PrinterFullColor2 != -1)
					{
						value.Count_TotalFullColor2 += value.Count_PrinterFullColor2;
					}
				}
			}
			if (value.Count_TotalFullColor3 == -1)
			{
				if (value.Count_CopyFullColor3 != -1 || value.Count_PrinterFullColor3 != -1)
				{
					value.Count_TotalFullColor3 = 0;
					if (value.Count_CopyFullColor3 != -1)
					{
						value.Count_TotalFullColor3 += value.Count_CopyFullColor3;
					}
					if (value.Count_PrinterFullColor3 != -1)
					{
						value.Count_TotalFullColor3 += value.Count_PrinterFullColor3;
					}
				}
			}
			if (value.Count_TotalPrint == -1)
			{
				if (value.Count_PrinterTotal != -1 || value.Count_CopyTotal != -1)
				{
					value.Count_TotalPrint = 0;
					if (value.Count_PrinterTotal != -1)
					{
						value.Count_TotalPrint += value.Count_PrinterTotal;
					}
					if (value.Count_CopyTotal != -1)
					{
						value.Count_TotalPrint += value.Count_CopyTotal;
					}
				}
			}

			// ScanTotal is reset to 0 only when some scan part is present. With every part at -1,
			// nothing is added and it stays -1.
			if (value.Count_ScanTotal == -1)
			{
				if (value.Count_ScanCopy != -1 || value.Count_ScanFax != -1 || value.Count_ScanOther != -1)
				{
					value.Count_ScanTotal = 0;
				}
				if (value.Count_ScanCopy != -1)
				{
					value.Count_ScanTotal += value.Count_ScanCopy;
				}
				if (value.Count_ScanFax != -1)
				{
					value.Count_ScanTotal += value.Count_ScanFax;
				}
				if (value.Count_ScanOther != -1)
				{
					value.Count_ScanTotal += value.Count_ScanOther;
				}
			}

			if (value.Count_PrinterBlackWhite != -1 || value.Count_CopyBlackWhite != -1)
			{
				// TotalBlackWhite is recomputed from the printer and copy black-and-white counts
				// whenever either of them is present.
				value.Count_TotalBlackWhite = 0;
				if (value.Count_PrinterBlackWhite != -1)
				{
					value.Count_TotalBlackWhite += value.Count_PrinterBlackWhite;
				}
				if (value.Count_CopyBlackWhite != -1)
				{
					value.Count_TotalBlackWhite += value.Count_CopyBlackWhite;
				}
			}
			return value;
		}
	}
}
