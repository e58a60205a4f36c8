/*
 * Reads and writes a device's account-control settings over SNMP. The device generation and MFP
 * flag in the AccountModel given to the constructor decide which values are queried and how they
 * are mapped. GetDeviceAccountSettings and EditDeviceAccountSettings are the bulk entry points.
 * Each may first turn the group security mode off using the parent's administrator code, then
 * calls the single getters or setters, and restores the mode in a finally block. Most getters
 * treat -1 from SendGetIntMessage as a failed read and throw AccountOperatorException. The mode
 * getters return -1 as a "not applicable" marker, and the edit path skips fields holding -1.
 */
using System.Collections.Generic;
using System.Text;
using AccountControllerLegacy;
using global:: VELRITIX.AccessDevice.AccountController.ModelHandling;
using VELRITIX.AccessDevice.AccountController.Exceptions;
using global:: VELRITIX.Utility.DomainModel.JobAccounting.Values;
using global:: OBROVIK.Utility.DomainModel.TaskManager.Enum;

namespace VELRITIX.AccessDevice.AccountController.SNMP.Operators
{
	public class DeviceSettingOp : AccountOperator
	{
		/// <summary>
		/// Device description read by the methods below: generation, MFP and caption flags, and the
		/// media size and type name tables that device slot readings index into.
		/// </summary>
		private AccountModel handlerResult;
		private AccountController parent;
		private Dictionary<string, string> dictionary;
		private string devID;
		
		/// <summary>
		/// Number of media slots polled by GetMediaSizeIndex and GetMediaTypeIndex, read as indexes
		/// 1 through 5.
		/// </summary>
		const int MEDIA_INDEX_OIDS_COUNT = 5;

		public DeviceSettingOp(AccountController Parent, Dictionary<string, string> mibDictionary, AccountModel accountModel, string deviceID) : base(mibDictionary, Parent)
		{
			parent = Parent;
			handlerResult = accountModel;
			dictionary = mibDictionary;
			devID = deviceID;
		}
		
		/// <summary>
		/// Any getter that throws aborts the whole read, but the finally block still restores the
		/// security mode.
		/// </summary>
		public AccountsDeviceValue GetDeviceAccountSettings()
		{
			bool group_lock = false;
			AccountsDeviceValue DeviceAccSetting = new AccountsDeviceValue();
			try{
				//Obtain Solution mask setting && disavle it if possible
				if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == (int) securityModes.ON)
				{
					//If is SOLUTION MASK and privilege is on, disable securitymask
					SendSetMessage(SECURITY_LOCK_I, Encoding.ASCII.GetBytes(parent.adaptorParams.AdaptorLoginParams.AccountAdministrationCode));
					SendSetMessage(GROUP_SECURITY_MODE_I, 0);
					// The flag is raised only after the mode has been written to 0, so the finally
					// block turns the mode back on only when this call turned it off.
					group_lock = true;
					SendSetMessage(SECURITY_LOCK_I, Encoding.ASCII.GetBytes(parent.adaptorParams.AdaptorLoginParams.AccountAdministrationCode));

				}

				// On WC3, GDI3 and WC4 IsMfpModel sends an SNMP probe, and GetAccountMode and
				// GetAccountModeMain call it again, so that probe runs three times in one pass.
				DeviceAccSetting.MfpModel = IsMfpModel();
				DeviceAccSetting.FaxPortNum = GetFaxPortNum();
				DeviceAccSetting.Japan_Metric = getJapan_Metric();
				DeviceAccSetting.AccountsNum = GetAccountCount();
				
				DeviceAccSetting.CountLimit_Base = CountLimit_Base();
				DeviceAccSetting.CountLimit_Max = CountLimit_Max();	
				DeviceAccSetting.AccountMode = GetAccountMode();
				DeviceAccSetting.AccountModeMain = GetAccountModeMain();
				DeviceAccSetting.BalancePattern = GetBalancePattern();
				
				// Size names are the model's own table, while type names are read from the device
				// by GetMediaTypeList.
				DeviceAccSetting.MediaSizeList = GetMediaNameList();
				DeviceAccSetting.MediaTypeList = GetMediaTypeList();
				
				DeviceAccSetting.ErrorReport = GetErrorReport();
				DeviceAccSetting.ErrorCancel = GetErrorCancel();
				DeviceAccSetting.PrintPermission = GetPrintPermittion();
				
				DeviceAccSetting.MediaSize = GetMediaSizeIndex();
				DeviceAccSetting.MediaType = GetMediaTypeIndex();
				
				DeviceAccSetting.ScanInstalled = getScanInstalled();
				
				return DeviceAccSetting;

			}finally{
				if (group_lock) {
					SendSetMessage(GROUP_SECURITY_MODE_I, (int) securityModes.ON);
				}
			}
		}
		
		public void ChangeAdministratorCode(string oldAdminCode, string newAdimnCode)
		{
			if (handlerResult.DeviceGeneration == AccountModel.DeviceGenerations.SF)
			{
				wakeup(handlerResult);
				// Timeouts are changed for the duration of the change, and every exit below,
				// including each throw, calls restoreTimeoutSettings first.
				setTimeoutSettings(60000, 1);
				// The old code is checked by writing it to the security lock: a refused write is
				// reported as an invalid old code, before the new code's length is even looked at.
				if (!SendSetMessage(SECURITY_LOCK_I, Encoding.ASCII.GetBytes(oldAdminCode)))
				{
					restoreTimeoutSettings();
					throw new AccountOperatorException("exc_invalid_oldAccount", OperationStatusInfo.CONFIGURE_FAILED_INVALID_OLD_ACCOUNT_CODE);
				}//end of if
				
				//the new admin code must be exact 15 characters
				if (newAdimnCode.Length != 15)
				{
					restoreTimeoutSettings();
					throw new AccountOperatorException("exc_invalid_length_AdminCode", OperationStatusInfo.CONFIGURE_FAILED_WRONG_ADMINCODE);
				}
				//set the new admin code
				if (!SendSetMessage(CHANGE_ADMIN_CODE_I, Encoding.ASCII.GetBytes(newAdimnCode)))
				{
					restoreTimeoutSettings();
					throw new AccountOperatorException("exc_config_AdminCode", OperationStatusInfo.CONFIGURE_FAILED_ACCOUNT_CODE);
				}//end of if
				restoreTimeoutSettings();
			}
			else
			{
				throw new AccountOperatorException("exc_NotSupportFunction", OperationStatusInfo.E_NOTIMPL);
			}
		}
		
		/// <summary>
		/// Applies each field of value that is not its -1 "unchanged" marker (the media lists must
		/// be non-empty instead), mapping some values by device type; fields that do not apply to
		/// the device are skipped without error.
		/// </summary>
		public void EditDeviceAccountSettings(AccountsDeviceValue value)
		{
			bool group_lock = false;
			try{
				global::AccountControllerLegacy.LogWriter.LogDebug("EditDeviceAccountSettings() called...");
				if (handlerResult.DeviceGeneration == AccountModel.DeviceGenerations.SF)
				{
					global::AccountControllerLegacy.LogWriter.LogDebug("EditDeviceAccountSettings() SF");
					
					// Only the SF branch wakes the device and writes the administrator code to the
					// lock before reading the security mode; the other branch reads the mode
					// directly.
					wakeup(handlerResult);
					//the login should be the admin login
					SendSetMessage(SECURITY_LOCK_I, Encoding.ASCII.GetBytes(parent.adaptorParams.AdaptorLoginParams.AccountAdministrationCode));
					//Obtain Solution mask setting && disavle it if possible
					if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == (int) securityModes.ON)
					{
						//If is SOLUTION MASK and privilege is on, disable securitymask
						SendSetMessage(SECURITY_LOCK_I, Encoding.ASCII.GetBytes(parent.adaptorParams.AdaptorLoginParams.AccountAdministrationCode));
						SendSetMessage(GROUP_SECURITY_MODE_I, 0);
						group_lock = true;
						SendSetMessage(SECURITY_LOCK_I, Encoding.ASCII.GetBytes(parent.adaptorParams.AdaptorLoginParams.AccountAdministrationCode));
					}
					
					// An SF MFP gets the main mode and also the plain mode below; a non-SF device
					// gets only one of the two, chosen by IsMFP.
					if ((handlerResult.IsMFP) && (value.AccountModeMain != (accountModesMain) (-1)))
					{
						SetAccountModeMain(value.AccountModeMain);
					}
					
					if (value.AccountMode != (accountModes) (-1))
						SetAccountMode(value.AccountMode);
					
				}
				else
				{
					global::AccountControllerLegacy.LogWriter.LogDebug("EditDeviceAccountSettings() Not SF");
					//Obtain Solution mask setting && disavle it if possible
					if (SendGetIntMessage(GROUP_SECURITY_MODE_I) == (int) securityModes.ON)
					{
						//If is SOLUTION MASK and privilege is on, disable securitymask
						SendSetMessage(SECURITY_LOCK_I, Encoding.ASCII.GetBytes(parent.adaptorParams.AdaptorLoginParams.AccountAdministrationCode));
						SendSetMessage(GROUP_SECURITY_MODE_I, 0);
						group_lock = true;
						SendSetMessage(SECURITY_LOCK_I, Encoding.ASCII.GetBytes(parent.adaptorParams.AdaptorLoginParams.AccountAdministrationCode));
					}
					if (handlerResult.IsMFP == true)
					{
						if (value.AccountModeMain != (accountModesMain) (-1))
						{
							SetAccountModeMain(value.AccountModeMain);
						}
					}
					else if ((!handlerResult.IsMFP) && (value.AccountMode != (accountModes) (-1)))
					{
						SetAccountMode(value.AccountMode);
					}
					
				}
				
				// Balance pattern and both media lists are written only on MFPs.
				if ((value.BalancePattern != (balancePatterns) (-1)) && (handlerResult.IsMFP))
				{
					SetBalancePattern(value.BalancePattern);
				}
				

				if ((value.MediaSize != null) && (value.MediaSize.Count > 0) && (handlerResult.IsMFP))
				{
					// SetMediaSize stops at its first refused slot and returns false, which is not
					// checked here, so the settings that follow are still applied.
					SetMediaSize(value.MediaSize);
				}
				
					
				// An empty list skips the write; SetMediaType's false return is not checked here.
				if ((value.MediaType != null) && (value.MediaType.Count > 0) && (handlerResult.IsMFP))
				{
					SetMediaType(value.MediaType);
				}
				

				//Login Error Report
				if ((value.ErrorReport != (errorReports) (-1)) && (handlerResult.DeviceGeneration == AccountModel.DeviceGenerations.SF))
				{
					// Written only on SF devices. On an MFP, Error is sent as BothReport and
					// PrintingToPrinters as PrintingJob, while PrintingJob and BothReport pass
					// through unchanged; any value outside these cases writes nothing.
					switch (value.ErrorReport)
					{
						case errorReports.PrintingJob:
							SetErrorReport(value.ErrorReport);
							break;
						case errorReports.Error:
							if (!handlerResult.IsMFP)
							{
								SetErrorReport(value.ErrorReport);
							}
							else
							{
								SetErrorReport(errorReports.BothReport);
							}
							break;
						case errorReports.PrintingToPrinters:
							if (!handlerResult.IsMFP)
							{
								SetErrorReport(value.ErrorReport);
							}
							else
							{
								SetErrorReport(errorReports.PrintingJob);
							}
							break;
						case errorReports.BothReport:
							SetErrorReport(value.ErrorReport);
							break;
					}
				}
				
				if (value.ErrorCancel != (errorCancels) (-1))
				{
					// On an MFP, All is sent as SpecificOrAll and Copy as CopyOrPrint. OFF,
					// Specific, SpecificOrAll and CopyOrPrint are written as given on every
					// device, and other values write nothing.
					switch (value.ErrorCancel)
					{
						case errorCancels.OFF:
							if (!handlerResult.IsMFP)
							{
								SetErrorCancel(value.ErrorCancel);
							}
							else
							{
								SetErrorCancel(errorCancels.OFF);
							}
							break;
						case errorCancels.Specific:
							if (handlerResult.DeviceGeneration == AccountModel.DeviceGenerations.SF)
							{
								SetErrorCancel(value.ErrorCancel);
							}
							else
							{
								if (handlerResult.IsMFP || handlerResult.Caption)
								{
									SetErrorCancel(value.ErrorCancel);
								}
								else
								{
									SetErrorCancel(value.ErrorCancel);
								}
							}
							break;
						case errorCancels.All:
							if (!handlerResult.IsMFP)
							{
								SetErrorCancel(value.ErrorCancel);
							}
							else
							{
								SetErrorCancel(errorCancels.SpecificOrAll);
							}
							break;
						case errorCancels.SpecificOrAll:
							SetErrorCancel(value.ErrorCancel);
							break;
						case errorCancels.Copy:
							if (!handlerResult.IsMFP)
							{
								SetErrorCancel(value.ErrorCancel);
							}
							else
							{
								SetErrorCancel(errorCancels.CopyOrPrint);
							}
							break;
						case errorCancels.CopyOrPrint:
							SetErrorCancel(value.ErrorCancel);
							break;
					}
				}
				
				// Print permission is written for every generation, MFP or not.
				if (value.PrintPermission != (printPermissions) (-1))
				{
					SetPrintPermittion(value.PrintPermission);
				}
				
				global::AccountControllerLegacy.LogWriter.LogDebug("EditDeviceAccountSettings() Finish");
			}finally{
				// Runs even when a setter above throws, so a mode this call turned off is always
				// switched back on.
				if (group_lock){
					SendSetMessage(GROUP_SECURITY_MODE_I, (int) securityModes.ON);
				}
			}
		}






		/// <summary>
		/// A reading of -1 raises CONFIGURE_FAILED_COUNT_LIMIT_BASE; any other value, including 0,
		/// is returned as read.
		/// </summary>
		public int CountLimit_Base()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("CountLimit_Base() called...");
			int iResult = SendGetIntMessage(ACCOUNT_BALANCE_BASE_I);
			if (iResult == -1)
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.CountLimit_Base: SendGetIntMessage");
				throw new AccountOperatorException("exc_obtain_climit_base", OperationStatusInfo.CONFIGURE_FAILED_COUNT_LIMIT_BASE);
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("CountLimit_Base() result = {0}", iResult);
			return iResult;
		}
		
		/// <summary>
		/// Only SF devices are queried, and a reading of 0 or below, including -1, means no
		/// scanner; every other generation reports true without a query.
		/// </summary>
		public bool getScanInstalled() 
		{			
			if (handlerResult.DeviceGeneration == AccountModel.DeviceGenerations.SF){
				
				int scanLife = SendGetIntMessage(MFP_SCAN_LOCALIZATION);
				if(scanLife <= 0)
				{
					return false;
				}
			}
			return true;
		}
		
		/// <summary>
		/// Same contract as CountLimit_Base, with its own failure status.
		/// </summary>
		public int CountLimit_Max()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("CountLimit_Max() called...");
			int iResult = SendGetIntMessage(ACCOUNT_BALANCE_MAX_I);
			if (iResult == -1)
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.CountLimit_Max: SendGetIntMessage");
				throw new AccountOperatorException("exc_obtain_maxlimit", OperationStatusInfo.CONFIGURE_FAILED_COUNT_LIMIT_MAX);
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("CountLimit_Max() result = {0}", iResult);
			return iResult;
		}

		/// <summary>
		/// Throws on -1 and otherwise returns the cast value; the bulk paths instead compare the
		/// raw integer with securityModes.ON.
		/// </summary>
		public securityModes GetSecuritymode()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("GetSecuritymode() called...");
			int iResult = SendGetIntMessage(GROUP_SECURITY_MODE_I);
			if (iResult == -1)
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.GetSecuritymode: SendGetIntMessage");
				throw new AccountOperatorException("exc_obtain_security_mode", OperationStatusInfo.CONFIGURE_FAILED_SECURITY_MODE);
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("GetSecuritymode() result = {0}", iResult);
			return (securityModes) iResult;
		}
		
		/// <summary>
		/// Returns true or throws; it never returns false.
		/// </summary>
		public bool SetSecuritymode(securityModes securityMode) 
		{ 
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetSecuritymode() called...securityMode = {0}", securityMode);
			
			bool iResult = SendSetMessage(GROUP_SECURITY_MODE_I, (int) securityMode);
			if (!iResult)
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.SetSecuritymode: SendSetMessage");
				throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.E_FAIL);
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetSecuritymode() result = {0}", iResult);
			return iResult;
		}
		/// <summary>
		/// The plain mode is read only for SF devices and for non-MFP WC3, GDI3 and WC4 devices.
		/// MFPs of those three generations and all other generations get -1, which
		/// EditDeviceAccountSettings reads as "leave unchanged".
		/// </summary>
		public accountModes GetAccountMode()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("GetAccountMode() called...");

			accountModes value = (accountModes) (-1);
			if ((handlerResult.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC3))
					|| (handlerResult.DeviceGeneration == AccountModel.DeviceGenerations.GDI3)
					|| (handlerResult.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4)))
			{
				if (!IsMfpModel())
				{
					value = (accountModes) SendGetIntMessage(ACCOUNT_MODE_I);
				}
			}
			else if ((handlerResult.DeviceGeneration.Equals(AccountModel.DeviceGenerations.SF)))
			{
				value = (accountModes) SendGetIntMessage(ACCOUNT_MODE_I);
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("GetAccountMode() result = {0}", value);
			return value;
		}
		
		/// <summary>
		/// Read only when IsMfpModel reports an MFP; otherwise the -1 marker is returned.
		/// </summary>
		public accountModesMain GetAccountModeMain()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("GetAccountModeMain() called...");
			accountModesMain value = (accountModesMain) (-1);
			if (IsMfpModel())
			{
				value = (accountModesMain) SendGetIntMessage(ACCOUNT_MODE_MAIN_I);
			}
			return value;
		}
		
		/// <summary>
		/// The scalar setters share one pattern: a false result from SendSetMessage becomes an
		/// AccountOperatorException, so a normal return is always true.
		/// </summary>
		public bool SetAccountMode(accountModes mode) 
		{
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetAccountMode() calld...mode = {0}", mode);
			bool iResult = SendSetMessage(ACCOUNT_MODE_I, (int) mode);
			if (!iResult)
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.SetAccountMode: SendSetMessage");
				throw new AccountOperatorException("exc_config_account_mode", OperationStatusInfo.CONFIGURE_FAILED_ACCOUNT_MODE);
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetAccountMode() result = {0}", iResult);
			return iResult;
		}
		
		/// <summary>
		/// IsMfpModel decides here, not the model's IsMFP flag that the edit path checks, and for
		/// WC3, GDI3 and WC4 that answer comes from an SNMP probe. When it reports a non-MFP,
		/// nothing is sent, iResult stays false and the method throws.
		/// </summary>
		public bool SetAccountModeMain(accountModesMain mainmode) 
		{ 
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetAccountModeMain() calld...mode = {0}", mainmode);
			bool iResult = false;
			if (IsMfpModel())
			{
				iResult = SendSetMessage(ACCOUNT_MODE_MAIN_I, (int) mainmode);
			}
			if (!iResult)
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.SetAccountModeMain: SendSetMessage");
				throw new AccountOperatorException("exc_config_account_mode", OperationStatusInfo.CONFIGURE_FAILED_ACCOUNT_MODE);
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetAccountModeMain() result = {0}", iResult);
			return iResult;
		}

		/// <summary>
		/// -1 throws only on an MFP; a non-MFP gets -1 back, the same marker the edit path skips,
		/// and the pattern is written only on MFPs.
		/// </summary>
		public balancePatterns GetBalancePattern()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("GetBalancePattern() called...");
			balancePatterns value = (balancePatterns) (-1);
			value = (balancePatterns) SendGetIntMessage(ACCOUNT_BALANCE_PATTERN_I);
			if (((int) value == -1) && (handlerResult.IsMFP))
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.GetBalancePattern: SendGetIntMessage");
				throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.E_FAIL);
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("GetBalancePattern() result = {0}", value);
			return value;
		}

		public bool SetBalancePattern(balancePatterns value)
		{
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetBalancePattern() called...value = {0}", value);
			bool iResult = SendSetMessage(ACCOUNT_BALANCE_PATTERN_I, (int) value);
			if (!iResult)
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.SetBalancePattern: SendSetMessage");
				throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.E_FAIL);
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetBalancePattern() result = {0}", iResult);
			return iResult;
		}

		public errorReports GetErrorReport()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("GetErrorReport() called...");
			errorReports value = (errorReports) (-1);
			value = (errorReports) SendGetIntMessage(ACCOUNT_ERROR_REPORT_I);
			// Unlike the mode getters, -1 throws here whatever the device type; GetErrorCancel and
			// GetPrintPermittion follow the same rule.
			if ((int)value == (int)(-1))
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.GetErrorReport: SendGetIntMessage");
				throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.E_FAIL);
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("GetErrorReport() result = {0}", value);
			return value;
		}

		public bool SetErrorReport(errorReports value)
		{
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetErrorReport() called...value = {0}", value);
			bool iResult = SendSetMessage(ACCOUNT_ERROR_REPORT_I, (int) value);
			if (!iResult)
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.SetErrorReport: SendSetMessage");
				throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.E_FAIL);
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetErrorReport() result = {0}", iResult);
			return iResult;
		}

		public errorCancels GetErrorCancel()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("GetErrorCancel() called...");
			errorCancels value = (errorCancels) (-1);
			value = (errorCancels) SendGetIntMessage(ACCOUNT_ERROR_CANCEL_I);
			if ((int)value == (int)(-1))
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.GetErrorCancel: SendGetIntMessage");
				throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.E_FAIL);
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("GetErrorCancel() result = {0}", value);
			return value;
		}
		
		public bool SetErrorCancel(errorCancels value)
		{
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetErrorCancel() called...value = {0}", value);
			bool iResult = SendSetMessage(ACCOUNT_ERROR_CANCEL_I, (int) value);
			if (!iResult)
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.SetErrorCancel: SendSetMessage");
				throw new AccountOperatorException("exc_unexpected", OperationStatusInfo.E_FAIL);
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetErrorReport() result = {0}", iResult);
			return iResult;
		}
		
		public printPermissions GetPrintPermittion()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("GetPrintPermittion() called...");
			printPermissions value = (printPermissions) (-1);
			value = (printPermissions) SendGetIntMessage(ACCOUNT_PRINT_PERMISSION_I);
			if ((int)value == (int)(-1))
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.GetPrintPermittion: SendGetIntMessage");
				throw new AccountOperatorException("exc_obtain_error_handling", OperationStatusInfo.CONFIGURE_FAILED_PRINT_PERMISSION);
			}//end of if
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("GetPrintPermittion() result = {0}", value);
			return value;
		}

		public bool SetPrintPermittion(printPermissions value)
		{
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetPrintPermittion() called...value = {0}", value);
			bool iResult = SendSetMessage(ACCOUNT_PRINT_PERMISSION_I, (int)value);
			if (!iResult)
			{
				global::AccountControllerLegacy.LogWriter.LogError("SNMPAccountController.SetPrintPermittion: SendSetMessage");
				throw new AccountOperatorException("exc_config_error_handling", OperationStatusInfo.CONFIGURE_FAILED_ERROR_HANDLING);
			}//end of if
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetPrintPermittion() result = {0}", iResult);
			return iResult;
		}




		/// <summary>
		/// Returns the model's own list instance, so a caller that edits it also changes
		/// handlerResult.Media_Size.
		/// </summary>
		public List<string> GetMediaNameList()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("GetMediaNameList() called...");
			return handlerResult.Media_Size;
		}
		
		public List<string> GetMediaTypeList()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("GetMediaType() called...");
			//varaible to store the return value
			List<string> mediaTypeNames = new List<string>();
			//define temp variables
			
			if (handlerResult.Media_Type.Count > 0)
			{
				// Device slots are numbered from 1, and the model table's entry 0 is kept for
				// position 0 of the result.
				int i = 1;
				string value = string.Empty;
				// The only exit from this loop is an empty string returned for the next slot.
				do 
				{
					//start from index = 1
					value = SendGetMessage(MEDIA_NAME, i);
					if (value.Equals(string.Empty))
					{
						break;
					}
					global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("GetMediaType() result {0} = {1}", i, value);
					// Entry 0 of the model table goes in front of the first device name, so device
					// slot n ends up at list position n; if slot 1 is already empty, the list
					// stays empty.
					if (mediaTypeNames.Count == 0)
					{
						mediaTypeNames.Add(handlerResult.Media_Type[0]);
					}
					mediaTypeNames.Add(value);
					i++;
				}
				while (true);
				global::AccountControllerLegacy.LogWriter.LogDebug("GetMediaType() result = Empty");
				// The first Count - 8 positions are then replaced with the model's names. With 12
				// device names the list has 13 entries, and positions 0 to 4 take Media_Type[0] to
				// [4]. With 8 names only position 0 is rewritten, to the value it already had, and
				// with 7 or fewer nothing changes.
				for (int j = 0, loopTo = mediaTypeNames.Count - 8; j < loopTo; j++)
				{
					mediaTypeNames[j] = handlerResult.Media_Type[j];
				}

			}
			return mediaTypeNames;
		}

		public List<string> GetMediaSizeIndex()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("GetMediaSizeIndex() called...");
			int iResult;
			List<string> mediaSizeIndex = new List<string>();
			// Slots are read in order and reading stops at the first -1, so fewer than 5 entries
			// means a later slot did not answer.
			for (int i = 1; i <= MEDIA_INDEX_OIDS_COUNT; i++)
			{
				iResult = SendGetIntMessage(MEDIA_SIZE_INDEX, i);
				global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("GetMediaSizeIndex() result = {0}, index = {1}", iResult, i);
				if (iResult == -1)
				{
					break;
				}//end of if
				// A reading at or beyond the table size maps to entry 0: with 4 sizes, a reading
				// of 7 yields Media_Size[0].
				if (handlerResult.Media_Size.Count <= iResult)
				{
					mediaSizeIndex.Add(handlerResult.Media_Size[0]);
				}
				else
				{
					mediaSizeIndex.Add(handlerResult.Media_Size[iResult]);
				}
			}//end of for loop
			return mediaSizeIndex;
		}
		
		public bool SetMediaSize(List<string> value)
		{
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetMediaSize() ");
			int index;
			int i;
			bool iResult = false;
			if (value != null)
			{
				// List position i goes to device slot i + 1 as the name's position in the model
				// table. For example, [A4, Unknown, Letter] against sizes [Unknown, A4, Letter]
				// sends 1 to slot 1, skips slot 2 and sends 2 to slot 3.
				for (i = 0; i < value.Count; i++)
				{
					//media size index starts from 1
					index = i + 1;
					//media size index starts from 0
					int j = 0;
					if ((value[i] != "Unknown") && (handlerResult.Media_Size.Contains(value[i])))
					{
						foreach (string size in handlerResult.Media_Size)
						{

							if (value[i] == size)
							{
								iResult = SendSetMessage(MEDIA_SIZE_INDEX, j, index);
							}//end of if
							j++;
						}
						// iResult holds only the latest write: a skipped name keeps the previous
						// result, a list of only skipped names returns false, and a refused write
						// stops the remaining slots. A name listed twice in the model table is
						// written twice, and the later position wins.
						if (!iResult)
						{
							break;
						}
					}
				}//end of for loop
			}//end of if
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetMediaSize() result = {0}", iResult);
			return iResult;
		}
		
		public List<string> GetMediaTypeIndex()
		{
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("GetMediaTypeIndex() called...");
			int iResult;
			List<string> mediaTypeIndex = new List<string>(5);
			for (int i = 1; i <= MEDIA_INDEX_OIDS_COUNT; i++)
			{
				iResult = SendGetIntMessage(MEDIA_TYPE_INDEX, i);
				global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("GetMediaTypeIndex() result = {0}, index = {1}", iResult, i);
				if (iResult == -1)
				{
					break;
				}//end of if
				// As in the size lookup, indexes outside the model table fall back to entry 0.
				if ((iResult == 0) || (handlerResult.Media_Type.Count <= iResult))
				{
					mediaTypeIndex.Add(handlerResult.Media_Type[0]);
				}
				else
				{
					mediaTypeIndex.Add(handlerResult.Media_Type[iResult]);
				}
			}//end of for loop
			return mediaTypeIndex;
		}
		
		public bool SetMediaType(List<string> value)
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("SetMediaType() called...");
			bool iResult = false;
			int index;
			int i;
			// Read once before the loop; on a Japan-metric device ROUGH is never written, and its
			// slot keeps its old value.
			bool japan_metric = getJapan_Metric();
			if (value != null)
			{
				for (i = 0; i < value.Count; i++)
				{
					//media size index starts from 1
					index = i + 1;
					//media size index starts from 0
					int j = 0;
					if ((value[i] != "Unknown") && (handlerResult.Media_Type.Contains(value[i])))
					{
						if (!((japan_metric) && (value[i] == "ROUGH")))
						{
							foreach (string mediatype in handlerResult.Media_Type)
							{
								if (value[i] == mediatype)
								{
									iResult = SendSetMessage(MEDIA_TYPE_INDEX, j, index);
								}//end of if
								j++;
							}
							if (!iResult)
							{
								break;
							}
						}
					}
				}//end of for loop
			}//end of if
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("SetMediaType() result = {0}", iResult);
			return iResult;
		}

		

		/// <summary>
		/// For WC3, GDI3 and WC4 the device decides: any scan life count other than -1 means an
		/// MFP. Other generations return the model's IsMFP flag at once, so their result is not
		/// logged.
		/// </summary>
		public bool IsMfpModel()
		{
			bool ret = false;
			global::AccountControllerLegacy.LogWriter.LogDebug("IsMfpModel() called...");
			if ((handlerResult.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC3))
					|| (handlerResult.DeviceGeneration == AccountModel.DeviceGenerations.GDI3)
					|| (handlerResult.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4)))
			{
				global::AccountControllerLegacy.LogWriter.LogDebug("IsMfpModel() WC model...");
				if (SendGetIntMessage(SCAN_LIFE_COUNT) != -1)
				{
					ret = true;
				}
			}
			else
			{
				return handlerResult.IsMFP;
			}
			global::AccountControllerLegacy.LogWriter.LogDebugWithArgs("IsMfpModel() result = {0}", ret);
			return ret;
		}

		/// <summary>
		/// Only WC3, GDI3 and MFP WC4 devices are queried. There the result starts as true and
		/// turns false when the reply is null or contains a byte of value 8; every other generation
		/// returns false.
		/// </summary>
		public bool getJapan_Metric()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("getJapan_Metric() called...");
			bool ret = false;
			if ((handlerResult.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC3))
					|| (handlerResult.DeviceGeneration == AccountModel.DeviceGenerations.GDI3)
					|| ((handlerResult.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4)) && (handlerResult.IsMFP)))
			{
				ret = true;
				byte[] iResult = SendGetBytesMessage(JAPAN_METRIC_WC3);
				if(iResult == null)
				{
					return false;
				}
				foreach (byte BYTE in iResult)
				{
					// ToString gives decimal text, so this matches only the byte value 8.
					if (BYTE.ToString() == "8")
					{
						ret = false;
						break;
					}
				}//end of foreach
			}
			return ret;
		}

		/// <summary>
		/// SF maps any positive localisation reading to 1 and returns 0 or negative readings as
		/// read. WC1 maps 2 to 1 and everything else to 0. WC2, WC3, GDI3 and WC4 return the
		/// device's port count with -1 turned into 0, and any other generation returns -1 without a
		/// query.
		/// </summary>
		public int GetFaxPortNum()
		{
			global::AccountControllerLegacy.LogWriter.LogDebug("GetFaxPortNum() called...");
			int iResult = -1;
			if (handlerResult.DeviceGeneration.Equals(AccountModel.DeviceGenerations.SF))
			{
				iResult = SendGetIntMessage(FAX_LOCALIZATION_I);
				if (iResult > 0)
				{
					iResult = 1;
				}
			}
			else if (handlerResult.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC1))
			{
				iResult = SendGetIntMessage(FAX_DEVICE_EXIST_I);
				if (iResult == 2)
				{
					iResult = 1;
				}
				else
				{
					iResult = 0;
				}
			}
			else if ((handlerResult.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC2))
					|| (handlerResult.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC3))
					|| (handlerResult.DeviceGeneration == AccountModel.DeviceGenerations.GDI3)
					|| (handlerResult.DeviceGeneration.Equals(AccountModel.DeviceGenerations.WC4)))
			{
				iResult = SendGetIntMessage(FAX_DEVICE_PORT_NUM);
				if (iResult == -1)
				{
					iResult = 0;
				}
			}
			return iResult;
		}
	}//end of class

}//end of namespace
