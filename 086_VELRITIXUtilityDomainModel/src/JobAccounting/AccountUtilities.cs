/*
 * Converts job-accounting device settings between the database record (AccountingDevice, whose
 * fields hold numeric text), the typed AccountsDeviceValue and flat dictionaries of UI text keyed
 * by AccountsDevicesValuesFieldEnum integers. It also builds Account rows from AccountsValue
 * counters. GetAccountsDeviceValue and GetAccountingDevice translate in opposite directions. The
 * record-based UI builder calls GetAccountsDeviceValue first and then maps each typed field to a
 * text token. GetAccount calls GetAccountStatus, which ORs the 0/1/2/4 codes of the int overload
 * of CheckMutliValue. GetAccountCounterDetails uses both CheckMutliValue overloads to list
 * counters near or at their limits.
 */
using VELRITIX.Utility.Common;
using VELRITIX.Utility.Communication;
using VELRITIX.Utility.DomainModel.DeviceList;
using VELRITIX.Utility.DomainModel.JobAccounting.Constants;
using VELRITIX.Utility.DomainModel.JobAccounting.Data;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;
using System;
using System.Collections.Generic;

namespace VELRITIX.Utility.DomainModel.JobAccounting
{
    /// <summary>
    /// All static utilities
    /// </summary>
    public static class AccountUtilities
    {
        #region static fields ==============================================================================
        /// <summary>
        /// Text tokens stored as values in the UI dictionaries. Both overloads of
        /// GetDeviceAccountSettingsUIValues read these same fields, so changing a token changes the
        /// output of both.
        /// </summary>
        private static readonly string _DISABLE = "DISABLE";
        private static readonly string _ENABLE = "ENABLE";

        /// <summary>
        /// ON/OFF are used only for the counterError and restrictCount entries, one for each half
        /// of an errorReports member.
        /// </summary>
        private static readonly string _OFF = "OFF";
        private static readonly string _ON = "ON";

        /// <summary>
        /// LOCAL stands for ManagementTypes.On_Device and NETWORK for Job_Accounting_Server in the
        /// managementType entry.
        /// </summary>
        private static readonly string _LOCAL = "LOCAL";
        private static readonly string _NETWORK = "NETWORK";

        /// <summary>
        /// Tokens for the counterStop and jobStop entries. _CANCEL_ACCOUNT_ERROR only ever appears
        /// in counterStop, _CANCEL and _CANCEL_IMMEDIATELY only in jobStop, and _WARNING_ONLY can
        /// appear in either.
        /// </summary>
        private static readonly string _WARNING_ONLY = "WARNING_ONLY";
        private static readonly string _CANCEL_ACCOUNT_ERROR = "CANCEL_ACCOUNT_ERROR";
        private static readonly string _CANCEL_IMMEDIATELY = "CANCEL_IMMEDIATELY";
        private static readonly string _CANCEL = "CANCEL";

        /// <summary>
        /// Print permission tokens. The UI builders produce these only for printPermissions.Unknown
        /// and Permit.
        /// </summary>
        private static readonly string _PROHIBIT_ACCOUNTS = "PROHIBIT_ACCOUNTS";
        private static readonly string _PERMIT_ACCOUNTS = "PERMIT_ACCOUNTS";

        /// <summary>
        /// Balance pattern tokens for balancePatterns.Total and Split.
        /// </summary>
        private static readonly string _TOTAL_ACCOUNTS = "TOTAL_ACCOUNTS";
        private static readonly string _SPLIT_ACCOUNTS = "SPLIT_ACCOUNTS";

        /// <summary>
        /// Words searched for inside the text of an accountModes value. A function shows as enabled
        /// when its word appears anywhere in that text, so the test is case-sensitive and matches
        /// substrings.
        /// </summary>
        private static readonly string _Print = "Print";
        private static readonly string _Copy = "Copy";
        private static readonly string _Fax = "Fax";
        private static readonly string _Scan = "Scan";
        /// <summary>
        /// Compared case-insensitively against media type and size strings in the value-based UI
        /// builder; a match is shown as an empty string.
        /// </summary>
        private static readonly string _Unknown = "Unknown";
        #endregion

        #region public static fields ==============================================================================
        /// <summary>
        /// Map ColumnType to corresponding Database Column names
        /// </summary>
        public static readonly Dictionary<VELRITIX.Utility.DomainModel.JobAccounting.Enums.AccountColumnsTypes, string> ColumnIdToDbNameMap = new Dictionary<AccountColumnsTypes, string>()
        {
            {AccountColumnsTypes.AccountStatus, "account_status"},
            {AccountColumnsTypes.AccountId, "account_id"},
            {AccountColumnsTypes.PrintTotal, "print_total"},
            {AccountColumnsTypes.PrintFullColor, "print_fullcolor"},
            {AccountColumnsTypes.PrintFullColorLevel1, "print_fullcolor_level1"},
            {AccountColumnsTypes.PrintFullColorLevel2, "print_fullcolor_level2"},
            {AccountColumnsTypes.PrintFullColorLevel3, "print_fullcolor_level3"},
            {AccountColumnsTypes.PrintSingleColor, "print_singlecolor"},
            {AccountColumnsTypes.PrintMonoColor, "print_monocolor"},
            {AccountColumnsTypes.CopyTotal, "copy_total"},
            {AccountColumnsTypes.CopyFullColor, "copy_fullcolor"},
            {AccountColumnsTypes.CopyFullColorLevel1, "copy_fullcolor_level1"},
            {AccountColumnsTypes.CopyFullColorLevel2, "copy_fullcolor_level2"},
            {AccountColumnsTypes.CopyFullColorLevel3, "copy_fullcolor_level3"},
            {AccountColumnsTypes.CopySingleColor, "copy_singlecolor"},
            {AccountColumnsTypes.CopyMonoColor, "copy_monocolor"},
            {AccountColumnsTypes.FaxReceive, "fax_receive"},
            {AccountColumnsTypes.ScanTotal, "scan_total"},
            {AccountColumnsTypes.ScanCopy, "scan_copy"},
            {AccountColumnsTypes.ScanFax, "scan_fax"},
            {AccountColumnsTypes.ScanOther, "scan_other"},
            {AccountColumnsTypes.FaxTransmissionPages, "fax_transmission_pages"},
            {AccountColumnsTypes.FaxTransmissionTime, "fax_transmission_time"}
        };


        /// <summary>
        /// Map ColumnType to corresponding AccountDevices Database Column names
        /// </summary>
        public static readonly Dictionary<ColumnsTypes, string> AccountDevicesColumnMap = new Dictionary<ColumnsTypes, string>()
        {
            {ColumnsTypes.Modelname, "model_name"},
            {ColumnsTypes.BaseModelName, "base_model_name"},
            {ColumnsTypes.SerialNumber, "serial_number"},
            {ColumnsTypes.IPAddress, "ip_address"},
            {ColumnsTypes.Description, "sys_description"}
        };

        #endregion

        #region public static methods ==============================================================================

        /// <summary>
        /// Convert Account Device data from Msyql db record to Main Category setting value object.
        /// </summary>
        /// <param name="accountingDevice">Msyql db record object for main category setting</param>
        /// <returns>Account Device Setting Value object</returns>
        public static AccountsDeviceValue GetAccountsDeviceValue(AccountingDevice accountingDevice)
        {
            // Starts from a new value object. Any field whose source text fails TryParse keeps
            // whatever this object starts with.
            AccountsDeviceValue accountDeviceValue = new AccountsDeviceValue();
            int parsed;

            // The numeric columns use TryParse, so null or non-numeric text leaves the field
            // unchanged instead of throwing. The one parsed variable is reused for all three
            // numbers.
            if (Int32.TryParse(accountingDevice.NumberAccounts, out parsed))
            {
                accountDeviceValue.AccountsNum = parsed;
            }

            // The limit unit and limit max follow the same pattern. The "-1" written by
            // GetAccountingDevice for an unset limit parses back as -1.
            if (Int32.TryParse(accountingDevice.LimitCounterUnit, out parsed))
            {
                accountDeviceValue.CountLimit_Base = parsed;
            }

            if (Int32.TryParse(accountingDevice.LimitCounterMax, out parsed))
            {
                accountDeviceValue.CountLimit_Max = parsed;
            }

            // Enum columns use Int32.Parse. Null maps to Unknown, but non-null text that is not an
            // integer throws FormatException. An integer with no matching member is still cast
            // without any range check.
            if (accountingDevice.AccountModeMain == null)
            {
                accountDeviceValue.AccountModeMain = accountModesMain.Unknown;
            }
            else
            {
                accountDeviceValue.AccountModeMain = (accountModesMain)(Int32.Parse(accountingDevice.AccountModeMain));
            }

            // Same null-to-Unknown rule as AccountModeMain, including the FormatException on
            // non-numeric text.
            if (accountingDevice.ManagementType == null)
                accountDeviceValue.ManagementType = ManagementTypes.Unknown;
            else
            {
                accountDeviceValue.ManagementType = (ManagementTypes)(Int32.Parse(accountingDevice.ManagementType));
            }

            // The integer is cast straight to accountModes. The UI builders later decide which
            // functions are on from the text form of this value.
            if (accountingDevice.AccountMode == null)
            {
                accountDeviceValue.AccountMode = accountModes.Unknown;
            }
            else
            {
                /* make conjunctive operation */
                accountDeviceValue.AccountMode = (accountModes)(Int32.Parse(accountingDevice.AccountMode));
            }

            // These locals are shared by the report pair and the job-stop pair below; each block
            // assigns both before reading them.
            int iErrorReport, iLimitReport;

            /* handle Illegal_*_Exceed_* */
            if (accountingDevice.ErrorReport == null || accountingDevice.LimitReport == null)
            {
                // The combined setting needs both columns, so if either one is null the result is
                // Unknown.
                accountDeviceValue.ErrorReport = errorReports.Unknown;
            }
            else
            {
                // Two 0/1 flags combine into one of four members. For example, ErrorReport "1" and
                // LimitReport "0" give Illegal_ON_Exceed_OFF.
                iErrorReport = Int32.Parse(accountingDevice.ErrorReport);
                iLimitReport = Int32.Parse(accountingDevice.LimitReport);
                /* could only be one of four  */
                if (iErrorReport == 0 && iLimitReport == 0)
                {
                    accountDeviceValue.ErrorReport = errorReports.Illegal_OFF_Exceed_OFF;
                }
                else if (iErrorReport == 0 && iLimitReport == 1)
                {
                    accountDeviceValue.ErrorReport = errorReports.Illegal_OFF_Exceed_ON;
                }
                else if (iErrorReport == 1 && iLimitReport == 0)
                {
                    accountDeviceValue.ErrorReport = errorReports.Illegal_ON_Exceed_OFF;
                }
                else if (iErrorReport == 1 && iLimitReport == 1)
                {
                    accountDeviceValue.ErrorReport = errorReports.Illegal_ON_Exceed_ON;
                }
                else
                {
                    // Any other pair ends here, including the "-1"/"-1" that GetAccountingDevice
                    // writes for an unknown setting.
                    accountDeviceValue.ErrorReport = errorReports.Unknown;
                }
            }


            /* handle Illegal_Exceeded_* */
            if (accountingDevice.JobError == null || accountingDevice.JobLimit == null)
            {
                // As with the report pair, a null in either job column makes ErrorCancel Unknown.
                accountDeviceValue.ErrorCancel = errorCancels.Unknown;
            }
            else
            {
                // JobError is a 0/1 flag and JobLimit takes 0, 1 or 2, giving six members. For
                // example, "1" and "2" map to Illegal_ON_Exceeded_Immediately and "0" and "1" to
                // Illegal_OFF_Exceeded_Subsequently.
                iErrorReport = Int32.Parse(accountingDevice.JobError);
                iLimitReport = Int32.Parse(accountingDevice.JobLimit);
                /* could be one of six */
                if (iErrorReport == 0 && iLimitReport == 0)
                {
                    accountDeviceValue.ErrorCancel = errorCancels.Illegal_OFF_Exceeded_OFF;
                }
                else if (iErrorReport == 0 && iLimitReport == 1)
                {
                    accountDeviceValue.ErrorCancel = errorCancels.Illegal_OFF_Exceeded_Subsequently;
                }
                else if (iErrorReport == 0 && iLimitReport == 2)
                {
                    accountDeviceValue.ErrorCancel = errorCancels.Illegal_OFF_Exceeded_Immediately;
                }
                else if (iErrorReport == 1 && iLimitReport == 0)
                {
                    accountDeviceValue.ErrorCancel = errorCancels.Illegal_ON_Exceeded_OFF_MFPAlert;
                }
                else if (iErrorReport == 1 && iLimitReport == 1)
                {
                    accountDeviceValue.ErrorCancel = errorCancels.Illegal_ON_Exceeded_Subsequently;
                }
                else if (iErrorReport == 1 && iLimitReport == 2)
                {
                    accountDeviceValue.ErrorCancel = errorCancels.Illegal_ON_Exceeded_Immediately;
                }
                else
                {
                    // Pairs outside the six combinations, such as "-1"/"-1", read back as Unknown.
                    accountDeviceValue.ErrorCancel = errorCancels.Unknown;
                }
            }

            // Null means Unknown. Otherwise the integer is cast; the writer's comment gives 0 for
            // prohibit and 1 for permit.
            if (accountingDevice.PrintPermission == null)
            {
                accountDeviceValue.PrintPermission = printPermissions.Unknown;
            }
            else
            {
                accountDeviceValue.PrintPermission = (printPermissions)(Int32.Parse(accountingDevice.PrintPermission));
            }

            // BalancePattern is read from the CopyCounter column, the same column
            // GetAccountingDevice writes it back to.
            if (accountingDevice.CopyCounter == null)
            {
                accountDeviceValue.BalancePattern = balancePatterns.Unknown;
            }
            else
            {
                accountDeviceValue.BalancePattern = (balancePatterns)(Int32.Parse(accountingDevice.CopyCounter));
            }

            /* Handle Medias */
            if (accountingDevice.Medias != null && accountingDevice.Medias.Count > 0)
            {
                // Both lists are created only when there is at least one media row. They are
                // filled in the same order, so index i of MediaSize and MediaType describe the
                // same row. With no rows they keep what the new object starts with.
                accountDeviceValue.MediaSize = new List<string>();
                accountDeviceValue.MediaType = new List<string>();

                foreach (DeviceMedia media in accountingDevice.Medias)
                {
                    accountDeviceValue.MediaSize.Add(media.PaperSize);
                    accountDeviceValue.MediaType.Add(media.MediaType);
                }
            }

            // The result holds only settings, not the model name or IP address; the record-based
            // UI builder reads those from the record itself.
            return accountDeviceValue;
        }


        /// <summary>
        /// Get the mysql db object of the Account Device setting values from a Account device setting value object.
        /// </summary>
        /// <param name="deviceValue">The Account device setting value object</param>
        /// <param name="isSfMfp">Indicate whether this device is Sf device</param>
        /// <returns>Msyql db record object for the device account settings</returns>
        public static AccountingDevice GetAccountingDevice(AccountsDeviceValue deviceValue, bool isSfMfp)
        {
            // Builds a new record holding only the setting columns. Identity columns such as model
            // name and IP address are not filled here.
            AccountingDevice accountingDevice = new AccountingDevice();

            // Numbers are written as decimal text. The -1 "not set" value becomes "-1", which
            // GetAccountsDeviceValue's TryParse reads back unchanged.
            accountingDevice.NumberAccounts = deviceValue.AccountsNum.ToString();

            // Account Count Limit Unit: Integer; -1(No Set), 100, 1000, 10000
            accountingDevice.LimitCounterUnit = deviceValue.CountLimit_Base.ToString();

            // Account Count Limit Max: Integer; -1(No Set), 1000, 10000, 100000
            accountingDevice.LimitCounterMax = deviceValue.CountLimit_Max.ToString();

            // Enum members are stored as their integer value, the form GetAccountsDeviceValue
            // parses with Int32.Parse and casts back.
            accountingDevice.AccountModeMain = ((int)(deviceValue.AccountModeMain)).ToString();

            accountingDevice.AccountMode = ((int)(deviceValue.AccountMode)).ToString();

            accountingDevice.ManagementType = ((int)(deviceValue.ManagementType)).ToString();

            // Splits the combined member back into two 0/1 columns. When isSfMfp is true, the
            // limit flag copies the error flag for the two mixed members. So Illegal_ON_Exceed_OFF
            // is stored as 1/1 and reads back as Illegal_ON_Exceed_ON, and Illegal_OFF_Exceed_ON
            // is stored as 0/0 and reads back as Illegal_OFF_Exceed_OFF.
            switch (deviceValue.ErrorReport)
            {
                case errorReports.Illegal_OFF_Exceed_OFF:
                    accountingDevice.ErrorReport = "0";
                    accountingDevice.LimitReport = "0";
                    break;
                case errorReports.Illegal_ON_Exceed_OFF:
                    accountingDevice.ErrorReport = "1";
                    accountingDevice.LimitReport = isSfMfp ? "1" : "0";
                    break;
                case errorReports.Illegal_OFF_Exceed_ON:
                    accountingDevice.ErrorReport = "0";
                    accountingDevice.LimitReport = isSfMfp ? "0" : "1";
                    break;
                case errorReports.Illegal_ON_Exceed_ON:
                    accountingDevice.ErrorReport = "1";
                    accountingDevice.LimitReport = "1";
                    break;
                // Unknown and any other member are stored as "-1"/"-1", which the reader maps back
                // to Unknown.
                default:
                    accountingDevice.ErrorReport = "-1";
                    accountingDevice.LimitReport = "-1";
                    break;

            }

            // JobLimit carries 0, 1 or 2 from the Exceeded part. JobError is 1 for the Illegal_ON
            // members and, when isSfMfp is true, also for the Illegal_OFF members. On those
            // devices an OFF member reads back as its ON counterpart:
            // Illegal_OFF_Exceeded_Immediately is stored as 1/2 and reads back as
            // Illegal_ON_Exceeded_Immediately.
            switch (deviceValue.ErrorCancel)
            {
                case errorCancels.Illegal_OFF_Exceeded_OFF:
                    accountingDevice.JobError = isSfMfp ? "1" : "0";
                    accountingDevice.JobLimit = "0";
                    break;
                case errorCancels.Illegal_ON_Exceeded_OFF_MFPAlert:
                    accountingDevice.JobError = "1";
                    accountingDevice.JobLimit = "0";
                    break;
                case errorCancels.Illegal_OFF_Exceeded_Subsequently:
                    accountingDevice.JobError = isSfMfp ? "1" : "0";
                    accountingDevice.JobLimit = "1";
                    break;
                case errorCancels.Illegal_ON_Exceeded_Subsequently:
                    accountingDevice.JobError = "1";
                    accountingDevice.JobLimit = "1";
                    break;
                case errorCancels.Illegal_OFF_Exceeded_Immediately:
                    accountingDevice.JobError = isSfMfp ? "1" : "0";
                    accountingDevice.JobLimit = "2";
                    break;
                case errorCancels.Illegal_ON_Exceeded_Immediately:
                    accountingDevice.JobError = "1";
                    accountingDevice.JobLimit = "2";
                    break;
                // Unknown and unmatched members become "-1"/"-1", which falls into the reader's
                // Unknown branch.
                default:
                    accountingDevice.JobError = "-1";
                    accountingDevice.JobLimit = "-1";
                    break;

            }

            // Prining Permission Mode: Integer; 0(Prohibit), 1(Permit)
            accountingDevice.PrintPermission = ((int)(deviceValue.PrintPermission)).ToString();

            // Balance Pattern: Integer; 0(Total), 1(Split)
            accountingDevice.CopyCounter = ((int)(deviceValue.BalancePattern)).ToString();

            // The record's ErrorReport/LimitReport and JobError/JobLimit pairs are always both
            // set, so the reader never sees a half-null pair from this method.
            return accountingDevice;
        }


        /// <summary>
        /// Get the download setting values (as a dictionary) from the device account setting db record,
        /// which will be used by UI, The key int is the EnumDescriptor value
        /// </summary>
        /// <param name="accountingDevice">account device setting db record</param>
        /// <param name="medias">Enabled medias for account management</param>
        /// <param name="mediaOptions">All account media setting options</param>
        /// <returns>Account Device values for the UI</returns>
        public static Dictionary<int, string> GetDeviceAccountSettingsUIValues(AccountingDevice accountingDevice, IEnumerable<AccountMediaItem> medias, IEnumerable<AccountMediaListItem> mediaOptions)
        {
            // Every field key is added exactly once, even when its value is null, so callers can
            // index any field directly. A repeated key would make Dictionary.Add throw
            // ArgumentException.
            Dictionary<int, string> uiValues = new Dictionary<int, string>();

            // Parsing goes through GetAccountsDeviceValue, so malformed enum text in the record
            // throws here before any UI value is built.
            AccountsDeviceValue deviceValue = GetAccountsDeviceValue(accountingDevice);

            string value = null;
            string exceedValue = null;
            // detail
            uiValues.Add((int)AccountsDevicesValuesFieldEnum.detailModelName, accountingDevice.ModelName);
            // Model name and IP address come straight from the record, not from the parsed value
            // object.
            uiValues.Add((int)AccountsDevicesValuesFieldEnum.detailIpAddress, accountingDevice.IPAddress);

            // Values of -1 or below mean "not set" and become null. For example, AccountsNum 25
            // becomes "25" and AccountsNum -1 becomes null.
            uiValues.Add((int)AccountsDevicesValuesFieldEnum.accountsNum, deviceValue.AccountsNum <= -1 ? null : deviceValue.AccountsNum.ToString());
            uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterLimitUnit, deviceValue.CountLimit_Base <= -1 ? null : deviceValue.CountLimit_Base.ToString());
            uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterLimitMax, deviceValue.CountLimit_Max <= -1 ? null : deviceValue.CountLimit_Max.ToString());

            value = null;
            // Only ON and OFF produce text; Unknown or any other member leaves the entry null.
            switch (deviceValue.AccountModeMain)
            {
                case accountModesMain.OFF:
                    value = _DISABLE;
                    break;
                case accountModesMain.ON:
                    value = _ENABLE;
                    break;
                default:
                    break;
            }
            uiValues.Add((int)AccountsDevicesValuesFieldEnum.accountModeMain, value);

            // account management type
            value = null;
            // Only the two known management types produce text; anything else is stored as null.
            switch (deviceValue.ManagementType)
            {
                case ManagementTypes.On_Device:
                    value = _LOCAL;
                    break;
                case ManagementTypes.Job_Accounting_Server:
                    value = _NETWORK;
                    break;
                default:
                    break;
            }
            uiValues.Add((int)AccountsDevicesValuesFieldEnum.managementType, value);

            // An unknown mode leaves all four function entries null rather than DISABLE, so the UI
            // can tell "unknown" from "off".
            if (deviceValue.AccountMode == accountModes.Unknown)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.modeCopy, null);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.modePrint, null);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.modeScan, null);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.modeFax, null);
            }
            else
            {
                // Each function is on when the text of the enum value contains its word. For
                // example, a member whose name contains Copy and Print enables those two and
                // disables Scan and Fax. An integer with no named member formats as digits, so all
                // four become DISABLE.
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.modeCopy, deviceValue.AccountMode.ToString().Contains(_Copy) ? _ENABLE : _DISABLE);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.modePrint, deviceValue.AccountMode.ToString().Contains(_Print) ? _ENABLE : _DISABLE);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.modeScan, deviceValue.AccountMode.ToString().Contains(_Scan) ? _ENABLE : _DISABLE);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.modeFax, deviceValue.AccountMode.ToString().Contains(_Fax) ? _ENABLE : _DISABLE);
            }
            // Keys are built by writing the field number and the MediaId side by side and parsing
            // the result. For a field value of 40 and MediaId 3 the key is 403. If that text does
            // not parse as an int the key stays 0, and a second such media would repeat key 0 and
            // make Add throw. A null medias argument throws in the foreach.
            foreach (AccountMediaItem media in medias)
            {
                int sizeC = 0;
                int.TryParse($"{(int)AccountsDevicesValuesFieldEnum.paperNameFour}{media.MediaId}", out sizeC);
                uiValues.Add(sizeC, media.MediaSize);

                int typeC = 0;
                int.TryParse($"{(int)AccountsDevicesValuesFieldEnum.paperTypeFour}{media.MediaId}", out typeC);
                uiValues.Add(typeC, media.MediaType);
            }

            value = null;
            exceedValue = null;

            // Splits the combined member into two independent ON/OFF values, reversing the pairing
            // done in GetAccountsDeviceValue. Unknown and any other member leave both null.
            switch (deviceValue.ErrorReport)
            {
                case errorReports.Illegal_OFF_Exceed_OFF:
                    value = _OFF;
                    exceedValue = _OFF;
                    break;
                case errorReports.Illegal_OFF_Exceed_ON:
                    value = _OFF;
                    exceedValue = _ON;
                    break;
                case errorReports.Illegal_ON_Exceed_OFF:
                    value = _ON;
                    exceedValue = _OFF;
                    break;
                case errorReports.Illegal_ON_Exceed_ON:
                    value = _ON;
                    exceedValue = _ON;
                    break;
                case errorReports.Unknown:
                    value = null;
                    exceedValue = null;
                    break;
                default:
                    break;
            }

            // Both keys are always added, even when null, keeping the one-key-per-field rule of
            // this overload.
            uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterError, value);
            uiValues.Add((int)AccountsDevicesValuesFieldEnum.restrictCount, exceedValue);

            // handle Illegal_Exceeded_*

            value = null;
            exceedValue = null;

            // The Illegal part maps OFF to WARNING_ONLY and ON to CANCEL_ACCOUNT_ERROR for
            // counterStop. The Exceeded part maps OFF, Subsequently and Immediately to
            // WARNING_ONLY, CANCEL and CANCEL_IMMEDIATELY for jobStop. For example,
            // Illegal_ON_Exceeded_OFF_MFPAlert gives CANCEL_ACCOUNT_ERROR and WARNING_ONLY.
            switch (deviceValue.ErrorCancel)
            {
                case errorCancels.Illegal_OFF_Exceeded_OFF:
                    value = _WARNING_ONLY;
                    exceedValue = _WARNING_ONLY;
                    break;
                case errorCancels.Illegal_OFF_Exceeded_Subsequently:
                    value = _WARNING_ONLY;
                    exceedValue = _CANCEL;
                    break;
                case errorCancels.Illegal_OFF_Exceeded_Immediately:
                    value = _WARNING_ONLY;
                    exceedValue = _CANCEL_IMMEDIATELY;
                    break;
                case errorCancels.Illegal_ON_Exceeded_Immediately:
                    value = _CANCEL_ACCOUNT_ERROR;
                    exceedValue = _CANCEL_IMMEDIATELY;
                    break;
                case errorCancels.Illegal_ON_Exceeded_OFF_MFPAlert:
                    value = _CANCEL_ACCOUNT_ERROR;
                    exceedValue = _WARNING_ONLY;
                    break;
                case errorCancels.Illegal_ON_Exceeded_Subsequently:
                    value = _CANCEL_ACCOUNT_ERROR;
                    exceedValue = _CANCEL;
                    break;
                case errorCancels.Unknown:
                    value = null;
                    exceedValue = null;
                    break;
                default:
                    break;
            }
            uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterStop, value);
            uiValues.Add((int)AccountsDevicesValuesFieldEnum.jobStop, exceedValue);

            // print permission mode

            value = null;
            // Only Unknown and Permit are matched. Unknown shows as PROHIBIT_ACCOUNTS, Permit as
            // PERMIT_ACCOUNTS, and any other member leaves null.
            switch (deviceValue.PrintPermission)
            {
                case printPermissions.Unknown:
                    value = _PROHIBIT_ACCOUNTS;
                    break;
                case printPermissions.Permit:
                    value = _PERMIT_ACCOUNTS;
                    break;
                default:
                    break;
            }
            uiValues.Add((int)AccountsDevicesValuesFieldEnum.printPermissions, value);

            // balance pattern

            value = null;
            // Total and Split map to their tokens; any other member leaves the entry null.
            switch (deviceValue.BalancePattern)
            {
                case balancePatterns.Total:
                    value = _TOTAL_ACCOUNTS;
                    break;
                case balancePatterns.Split:
                    value = _SPLIT_ACCOUNTS;
                    break;
                default:
                    break;
            }
            uiValues.Add((int)AccountsDevicesValuesFieldEnum.copyCounter, value);
            // The dictionary always holds the fixed field keys plus two keys per media item.
            return uiValues;
        }

        /// <summary>
        /// Gets the device account settings for UI.
        /// </summary>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        public static Dictionary<int, string> GetDeviceAccountSettingsUIValues(AccountsDeviceValue value)
        {
            // A null value gives null rather than an empty dictionary.
            if (value == null)
            {
                return null;
            }

            // Unlike the record-based overload, a key is added only when its value is recognized.
            // A missing key here means Unknown or unmatched, so callers must check for the key
            // before reading it.
            Dictionary<int, string> uiValues = new Dictionary<int, string>();

            // account mode main
            if (value.AccountModeMain == accountModesMain.OFF)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.accountModeMain, _DISABLE);
            }
            else if (value.AccountModeMain == accountModesMain.ON)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.accountModeMain, _ENABLE);
            }

            // account management type
            if (value.ManagementType == ManagementTypes.On_Device)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.managementType, _LOCAL);
            }
            else if (value.ManagementType == ManagementTypes.Job_Accounting_Server)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.managementType, _NETWORK);
            }

            // account mode
            if (value.AccountMode != accountModes.Unknown)
            {
                // Same substring test as the record-based overload. When the mode is Unknown, none
                // of the four keys is added.
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.modeCopy, value.AccountMode.ToString().Contains(_Copy) ? _ENABLE : _DISABLE);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.modePrint, value.AccountMode.ToString().Contains(_Print) ? _ENABLE : _DISABLE);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.modeScan, value.AccountMode.ToString().Contains(_Scan) ? _ENABLE : _DISABLE);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.modeFax, value.AccountMode.ToString().Contains(_Fax) ? _ENABLE : _DISABLE);
            }

            // handle Illegal_*_Exceed_*
            if (value.ErrorReport == errorReports.Illegal_OFF_Exceed_OFF)
            {
                // Same four-way split into counterError and restrictCount. Unknown and unmatched
                // members add neither key.
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterError, _OFF);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.restrictCount, _OFF);
            }
            else if (value.ErrorReport == errorReports.Illegal_OFF_Exceed_ON)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterError, _OFF);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.restrictCount, _ON);
            }
            else if (value.ErrorReport == errorReports.Illegal_ON_Exceed_OFF)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterError, _ON);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.restrictCount, _OFF);
            }
            else if (value.ErrorReport == errorReports.Illegal_ON_Exceed_ON)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterError, _ON);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.restrictCount, _ON);
            }

            // handle Illegal_Exceeded_*
            if (value.ErrorCancel == errorCancels.Illegal_OFF_Exceeded_OFF)
            {
                // Same six-way mapping to counterStop and jobStop as the record-based overload.
                // Unknown adds neither key.
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterStop, _WARNING_ONLY);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.jobStop, _WARNING_ONLY);
            }
            else if (value.ErrorCancel == errorCancels.Illegal_OFF_Exceeded_Subsequently)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterStop, _WARNING_ONLY);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.jobStop, _CANCEL);
            }
            else if (value.ErrorCancel == errorCancels.Illegal_OFF_Exceeded_Immediately)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterStop, _WARNING_ONLY);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.jobStop, _CANCEL_IMMEDIATELY);
            }
            else if (value.ErrorCancel == errorCancels.Illegal_ON_Exceeded_Immediately)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterStop, _CANCEL_ACCOUNT_ERROR);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.jobStop, _CANCEL_IMMEDIATELY);
            }
            else if (value.ErrorCancel == errorCancels.Illegal_ON_Exceeded_OFF_MFPAlert)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterStop, _CANCEL_ACCOUNT_ERROR);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.jobStop, _WARNING_ONLY);
            }
            else if (value.ErrorCancel == errorCancels.Illegal_ON_Exceeded_Subsequently)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.counterStop, _CANCEL_ACCOUNT_ERROR);
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.jobStop, _CANCEL);
            }

            // print permission mode
            if (value.PrintPermission == printPermissions.Permit)
            {
                // Permit and Unknown are the only members that add a key, with Unknown shown as
                // PROHIBIT_ACCOUNTS, the same as the other overload.
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.printPermissions, _PERMIT_ACCOUNTS);
            }
            else if (value.PrintPermission == printPermissions.Unknown)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.printPermissions, _PROHIBIT_ACCOUNTS);
            }

            // balance pattern
            if (value.BalancePattern == balancePatterns.Split)
            {
                // Split and Total add their tokens; any other member adds no copyCounter key.
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.copyCounter, _SPLIT_ACCOUNTS);
            }
            else if (value.BalancePattern == balancePatterns.Total)
            {
                uiValues.Add((int)AccountsDevicesValuesFieldEnum.copyCounter, _TOTAL_ACCOUNTS);
            }

            // handle Medias
            if (value.MediaType != null)
            {
                // Keys use the position i + 1 rather than a media id, so the first entry gets
                // suffix 1. With a field value of 41 and ten entries, the last key is 4110. Null,
                // empty or Unknown (any case) entries still add their key, with an empty string,
                // so every position keeps a key.
                for (int i = 0; i < value.MediaType.Count; i++)
                {
                    string mediaType = value.MediaType[i];
                    int typeC = 0;
                    int.TryParse($"{(int)AccountsDevicesValuesFieldEnum.paperTypeFour}{i + 1}", out typeC);
                    if (!string.IsNullOrEmpty(mediaType) && !mediaType.Equals(_Unknown, StringComparison.OrdinalIgnoreCase))
                    {
                        uiValues.Add(typeC, value.MediaType[i]);
                    }
                    else
                    {
                        uiValues.Add(typeC, string.Empty);
                    }
                }
            }
            if (value.MediaSize != null)
            {
                // Same position-based keys for sizes, using the paperNameFour prefix so size keys
                // and type keys do not collide.
                for (int i = 0; i < value.MediaSize.Count; i++)
                {
                    string mediaSize = value.MediaSize[i];
                    int sizeC = 0;
                    int.TryParse($"{(int)AccountsDevicesValuesFieldEnum.paperNameFour}{i + 1}", out sizeC);
                    if (!string.IsNullOrEmpty(mediaSize) && !mediaSize.Equals(_Unknown, StringComparison.OrdinalIgnoreCase))
                    {
                        uiValues.Add(sizeC, value.MediaSize[i]);
                    }
                    else
                    {
                        uiValues.Add(sizeC, string.Empty);
                    }
                }
            }
            // Media keys depend on list positions, so a value whose lists differ in order from the
            // device's media ids produces different keys than the record-based overload.
            return uiValues;
        }

        /// <summary>
        /// To conver given account object to database Account object
        /// </summary>
        /// <param name="deviceId"></param>
        /// <param name="value"></param>
        /// <param name="existingAccount"></param>
        /// <param name="isTotal"></param>
        /// <param name="isMfp"></param>
        /// <param name="isSF"></param>
        /// <returns></returns>
        public static Account GetAccount(string deviceId
                                            , AccountsValue value
                                            , Account existingAccount
                                            , bool isTotal
                                            , bool isMfp
                                            , bool isSF
                                            , bool caption
                                            , decimal warnLvl)
        {
            // A null value gives null, so callers must check the result before saving it.
            if (value == null)
            {
                return null;
            }
            else
            {
                // Any casing of OTHER is rewritten to "Other" on the caller's object, which the
                // exact comparisons below rely on. A null AccountID would throw at ToUpper.
                if (value.AccountID.ToUpper() == "OTHER")
                {
                    value.AccountID = "Other";
                }

                // The status is computed from the incoming counters and balance settings before
                // the isSF substitution below changes BalItemValue, so it still sees the original
                // -1 items.
                int accountStatus = GetAccountStatus(value, warnLvl);
                // convert value to db object
                Account account = new Account()
                {
                    DeviceID = deviceId,
                    AccountID = value.AccountID,
                    AccountStatusInt = accountStatus,
                    AccountStatus = AccountStatus.GetAccountStatusByInt(accountStatus),
                    ScanCopy = value.Count_ScanCopy,
                    ScanFAX = value.Count_ScanFax,
                    ScanOther = value.Count_ScanOther,
                    ScanTotal = value.Count_ScanTotal,
                    FAXReceive = value.Count_FaxReceivePrint,
                    FAXTransmissionPages = value.Count_FaxSend,
                    FAXTransmissionTime = value.FaxSendTime,
                    Combine4In1 = value.Count_NupFourInOne,
                    Combine2In1 = value.Count_NupTwoInOne,
                    CombineNone = value.Count_NupNone,
                    Duplex2Sided = value.Count_Duplex,
                    Duplex1Sided = value.Count_Simplex,
                    PS1 = value.Count_Media1,
                    PS2 = value.Count_Media2,
                    PS3 = value.Count_Media3,
                    PS4 = value.Count_Media4,
                    PS5 = value.Count_Media5,
                    PSOTHER = value.Count_MediaOther,
                    Updated = DateTime.Now,
                };

                // With caption, names come from the value and fall back to the ID when empty, and
                // the Other account always gets an empty sub name. Without caption, an existing
                // row that has an ID keeps its stored names, and a new account uses its ID for
                // both names.
                if (caption)
                {
                    account.AccountName = string.IsNullOrEmpty(value.AccountName) ? value.AccountID : value.AccountName;
                    account.AccountSubName = (value.AccountID == "Other") ? string.Empty : (string.IsNullOrEmpty(value.AccountSubName) ? value.AccountID : value.AccountSubName);
                }
                else if (existingAccount != null && existingAccount.AccountID != null)
                {
                    account.AccountName = existingAccount.AccountName;
                    account.AccountSubName = existingAccount.AccountSubName;
                }
                else
                {
                    account.AccountName = value.AccountID;
                    account.AccountSubName = (value.AccountID == "Other") ? string.Empty : value.AccountID;
                }

                // When both flags are true, the combined counters are used: copy totals are set to
                // -1 and print counters come from the Total* fields. The copy level fields are not
                // set in this branch. The & operator evaluates both bools but gives the same
                // result as &&.
                if (isTotal & isMfp)
                {
                    account.CopyTotal = -1;
                    account.CopyFullColor = -1;
                    account.CopyMonoColor = -1;
                    account.CopySingleColor = -1;
                    account.PrintTotal = value.Count_TotalPrint;
                    account.PrintFullColor = value.Count_TotalFullColorPrint;
                    account.PrintMonoColor = value.Count_TotalBlackWhite;
                    account.PrintSingleColor = value.Count_TotalMonoColorPrint;
                    account.PrintFullColorLevel1 = value.Count_TotalFullColor1;
                    account.PrintFullColorLevel2 = value.Count_TotalFullColor2;
                    account.PrintFullColorLevel3 = value.Count_TotalFullColor3;
                }
                else
                {
                    // Otherwise copy and printer counters are copied separately, and
                    // PrintSingleColor is set to -1 because this branch has no single-color
                    // printer counter.
                    account.CopyTotal = value.Count_CopyTotal;
                    account.CopyFullColor = value.Count_CopyFullColor;
                    account.CopyMonoColor = value.Count_CopyBlackWhite;
                    account.CopySingleColor = value.Count_CopyMonoColor;
                    account.CopyFullColorLevel1 = value.Count_CopyFullColor1;
                    account.CopyFullColorLevel2 = value.Count_CopyFullColor2;
                    account.CopyFullColorLevel3 = value.Count_CopyFullColor3;
                    account.PrintTotal = value.Count_PrinterTotal;
                    account.PrintFullColor = value.Count_PrinterFullColor;
                    account.PrintMonoColor = value.Count_PrinterBlackWhite;
                    account.PrintFullColorLevel1 = value.Count_PrinterFullColor1;
                    account.PrintFullColorLevel2 = value.Count_PrinterFullColor2;
                    account.PrintFullColorLevel3 = value.Count_PrinterFullColor3;
                    account.PrintSingleColor = -1;
                }

                // Balance strings are written only when both the item and limit objects exist;
                // otherwise every R field stays unset.
                if (value.BalItemValue != null && value.BalLimitValue != null)
                {
                    // For SF devices, each item that is -1 while its limit is Unknown is replaced
                    // with 999999 on the caller's BalItemValue. The R strings below then show
                    // 999999 for that counter, and the change stays on the object after this call.
                    if (isSF)
                    {
                        if (value.BalLimitValue.BalLim_CopyFullColor == balanceLimits.Unknown && value.BalItemValue.BalItem_CopyFullColor == -1)
                        {
                            value.BalItemValue.BalItem_CopyFullColor = 999999;
                        }
                        if (value.BalLimitValue.BalLim_CopyMonoColor == balanceLimits.Unknown && value.BalItemValue.BalItem_CopyMonoColor == -1)
                        {
                            value.BalItemValue.BalItem_CopyMonoColor = 999999;
                        }
                        if (value.BalLimitValue.BalLim_CopyTotal == balanceLimits.Unknown && value.BalItemValue.BalItem_CopyTotal == -1)
                        {
                            value.BalItemValue.BalItem_CopyTotal = 999999;
                        }
                        if (value.BalLimitValue.BalLim_FaxSend == balanceLimits.Unknown && value.BalItemValue.BalItem_FaxSend == -1)
                        {
                            value.BalItemValue.BalItem_FaxSend = 999999;
                        }
                        if (value.BalLimitValue.BalLim_PrinterFullColor == balanceLimits.Unknown && value.BalItemValue.BalItem_PrinterColor == -1)
                        {
                            value.BalItemValue.BalItem_PrinterColor = 999999;
                        }
                        if (value.BalLimitValue.BalLim_PrinterTotal == balanceLimits.Unknown && value.BalItemValue.BalItem_PrinterTotal == -1)
                        {
                            value.BalItemValue.BalItem_PrinterTotal = 999999;
                        }
                        if (value.BalLimitValue.BalLim_ScanOther == balanceLimits.Unknown && value.BalItemValue.BalItem_ScanOther == -1)
                        {
                            value.BalItemValue.BalItem_ScanOther = 999999;
                        }
                        if (value.BalLimitValue.BalLim_ScanTotal == balanceLimits.Unknown && value.BalItemValue.BalItem_ScanTotal == -1)
                        {
                            value.BalItemValue.BalItem_ScanTotal = 999999;
                        }
                        if (value.BalLimitValue.BalLim_TotalFullColorPrint == balanceLimits.Unknown && value.BalItemValue.BalItem_TotalFullColorPrint == -1)
                        {
                            value.BalItemValue.BalItem_TotalFullColorPrint = 999999;
                        }
                        if (value.BalLimitValue.BalLim_TotalMonoColorPrint == balanceLimits.Unknown && value.BalItemValue.BalItem_TotalMonoColorPrint == -1)
                        {
                            value.BalItemValue.BalItem_TotalMonoColorPrint = 999999;
                        }
                        if (value.BalLimitValue.BalLim_TotalPrint == balanceLimits.Unknown && value.BalItemValue.BalItem_TotalPrint == -1)
                        {
                            value.BalItemValue.BalItem_TotalPrint = 999999;
                        }
                    }

                    // Each R field is the limit member's integer followed by the item in
                    // parentheses; a limit whose integer is 1 with item 500 gives "1(500)".
                    // Counters that do not apply to the chosen mode are written as "-1(-1)".
                    if (isTotal & isMfp)
                    {
                        account.PrintTotalR = ((int)value.BalLimitValue.BalLim_TotalPrint) + "(" + value.BalItemValue.BalItem_TotalPrint + ")";
                        account.PrintFullColorR = ((int)value.BalLimitValue.BalLim_TotalFullColorPrint) + "(" + value.BalItemValue.BalItem_TotalFullColorPrint + ")";
                        account.PrintSingleColorR = ((int)value.BalLimitValue.BalLim_TotalMonoColorPrint) + "(" + value.BalItemValue.BalItem_TotalMonoColorPrint + ")";
                        account.CopyTotalR = "-1(-1)";
                        account.CopyFullColorR = "-1(-1)";
                        account.CopySinglecolorR = "-1(-1)";
                    }
                    else
                    {
                        account.PrintTotalR = ((int)value.BalLimitValue.BalLim_PrinterTotal) + "(" + value.BalItemValue.BalItem_PrinterTotal + ")";
                        account.PrintFullColorR = ((int)value.BalLimitValue.BalLim_PrinterFullColor) + "(" + value.BalItemValue.BalItem_PrinterColor + ")";
                        account.PrintSingleColorR = "-1(-1)";
                        account.CopyTotalR = ((int)value.BalLimitValue.BalLim_CopyTotal) + "(" + value.BalItemValue.BalItem_CopyTotal + ")";
                        account.CopyFullColorR = ((int)value.BalLimitValue.BalLim_CopyFullColor) + "(" + value.BalItemValue.BalItem_CopyFullColor + ")";
                        account.CopySinglecolorR = ((int)value.BalLimitValue.BalLim_CopyMonoColor) + "(" + value.BalItemValue.BalItem_CopyMonoColor + ")";
                    }

                    // Scan and fax balances are written in both modes, because they do not depend
                    // on the total/MFP choice.
                    account.ScanTotalR = ((int)value.BalLimitValue.BalLim_ScanTotal) + "(" + value.BalItemValue.BalItem_ScanTotal + ")";
                    account.ScanOtherR = ((int)value.BalLimitValue.BalLim_ScanOther) + "(" + value.BalItemValue.BalItem_ScanOther + ")";
                    account.FAXTransmissionR = ((int)value.BalLimitValue.BalLim_FaxSend) + "(" + value.BalItemValue.BalItem_FaxSend + ")";
                    // The fax port restriction is stored as its bare integer, without the
                    // parenthesized item.
                    account.FAXTransmissionPortR = ((int)value.FaxPortRestriction).ToString();
                }

                // The returned object is new, but the value passed in may have been changed by the
                // OTHER rename and the 999999 substitution.
                return account;
            }
        }

        /// <summary>
        /// Gets the status of the account.
        /// </summary>
        /// <param name="account">The account.</param>
        /// <returns>
        /// account status
        /// </returns>
        public static int GetAccountStatus(VELRITIX.Utility.DomainModel.JobAccounting.Values.AccountsValue account, decimal warnLvl)
        {
            // Starts at 0, which is also the result when either balance object is null.
            int status = 0;
            AccountsBalanceItemValue itemValue = account.BalItemValue;
            AccountsBalanceLimitValue limitValue = account.BalLimitValue;
            if (itemValue != null && limitValue != null)
            {
                // Each counter's code from the int overload of CheckMutliValue (0, 1, 2 or 4) is
                // ORed in, so the result is a set of bits. One counter at warning (2) and another
                // normal (1) gives 3, and any counter at its limit sets 4. Print counters are
                // checked as both Printer* and Total* fields, so either mode can raise the status.
                status = status | CheckMutliValue(account.Count_PrinterTotal, itemValue.BalItem_PrinterTotal, limitValue.BalLim_PrinterTotal, warnLvl);
                status = status | CheckMutliValue(account.Count_TotalPrint, itemValue.BalItem_TotalPrint, limitValue.BalLim_TotalPrint, warnLvl);
                status = status | CheckMutliValue(account.Count_PrinterFullColor, itemValue.BalItem_PrinterColor, limitValue.BalLim_PrinterFullColor, warnLvl);
                status = status | CheckMutliValue(account.Count_TotalFullColorPrint, itemValue.BalItem_TotalFullColorPrint, limitValue.BalLim_TotalFullColorPrint, warnLvl);
                status = status | CheckMutliValue(account.Count_TotalMonoColorPrint, itemValue.BalItem_TotalMonoColorPrint, limitValue.BalLim_TotalMonoColorPrint, warnLvl);
                status = status | CheckMutliValue(account.Count_CopyTotal, itemValue.BalItem_CopyTotal, limitValue.BalLim_CopyTotal, warnLvl);
                status = status | CheckMutliValue(account.Count_CopyFullColor, itemValue.BalItem_CopyFullColor, limitValue.BalLim_CopyFullColor, warnLvl);
                status = status | CheckMutliValue(account.Count_CopyMonoColor, itemValue.BalItem_CopyMonoColor, limitValue.BalLim_CopyMonoColor, warnLvl);
                status = status | CheckMutliValue(account.Count_ScanTotal, itemValue.BalItem_ScanTotal, limitValue.BalLim_ScanTotal, warnLvl);
                status = status | CheckMutliValue(account.Count_ScanOther, itemValue.BalItem_ScanOther, limitValue.BalLim_ScanOther, warnLvl);
                status = status | CheckMutliValue(account.Count_FaxSend, itemValue.BalItem_FaxSend, limitValue.BalLim_FaxSend, warnLvl);
            }
            // Callers test bits rather than compare for equality, since several codes can be
            // combined.
            return status;
        }

        /// <summary>
        /// Gets the account counter details.
        /// </summary>
        /// <param name="accountValue">The account value.</param>
        /// <param name="account">The account.</param>
        /// <returns>
        /// instance of `Dictionary that contains accountCounterNames,accountCounterValues and accountCounterLimits` list
        /// </returns>
        public static Dictionary<string, List<string>> GetAccountCounterDetails(AccountsValue accountValue, Account account, decimal warnLvl)
        {
            // accountValue must not be null. Its two balance objects decide whether any counter is
            // reported at all.
            AccountsBalanceItemValue itemValue = accountValue.BalItemValue;
            AccountsBalanceLimitValue limitValue = accountValue.BalLimitValue;

            // Four parallel lists: entry n of each describes the same counter, with its name, live
            // count, item limit and status code.
            List<string> accountCounterNames = new List<string>();
            List<string> accountCounterValues = new List<string>();
            List<string> accountCounterLimits = new List<string>();
            List<string> accountCounterStatus = new List<string>();
            if (itemValue != null && limitValue != null)
            {
                // The three arrays are aligned by index, and the switch below labels them by the
                // same index. Reordering one array requires reordering the others and the case
                // numbers. Index 2 pairs Count_TotalMonoColorPrint with the PRINT_SINGLE_COLOR
                // label.
                int[] totals = new int[] { accountValue.Count_PrinterTotal, accountValue.Count_PrinterFullColor, accountValue.Count_TotalMonoColorPrint, accountValue.Count_CopyTotal, accountValue.Count_CopyFullColor, accountValue.Count_CopyMonoColor, accountValue.Count_ScanTotal, accountValue.Count_ScanOther, accountValue.Count_FaxSend };
                int[] items = new int[] { itemValue.BalItem_PrinterTotal, itemValue.BalItem_PrinterColor, itemValue.BalItem_TotalMonoColorPrint, itemValue.BalItem_CopyTotal, itemValue.BalItem_CopyFullColor, itemValue.BalItem_CopyMonoColor, itemValue.BalItem_ScanTotal, itemValue.BalItem_ScanOther, itemValue.BalItem_FaxSend };
                balanceLimits[] limits = new balanceLimits[] { limitValue.BalLim_PrinterTotal, limitValue.BalLim_PrinterFullColor, limitValue.BalLim_TotalMonoColorPrint, limitValue.BalLim_CopyTotal, limitValue.BalLim_CopyFullColor, limitValue.BalLim_CopyMonoColor, limitValue.BalLim_ScanTotal, limitValue.BalLim_ScanOther, limitValue.BalLim_FaxSend };

                for (int i = 0; i < totals.Length; i++)
                {
                    string counterName = "";
                    bool checkTotal = true;
                    // Only counters at the warning level (2) or at the limit (4) go on; codes 0
                    // and 1 are skipped.
                    int status = CheckMutliValue(totals[i], items[i], limits[i], warnLvl);
                    if (status == 4 || status == 2)
                    {
                        switch (i)
                        {
                            case 0:
                                counterName = "PRINT_TOTAL";
                                // The bool overload compares the stored Account counter with the
                                // same item, and the counter is kept only while that stored value
                                // is below the threshold for its status. For example, status 4
                                // with item 1000 is dropped if the stored PrintTotal is already
                                // 1000 or more. A null account throws here.
                                checkTotal = CheckMutliValue(account.PrintTotal, items[i], warnLvl, status);
                                break;
                            case 1:
                                counterName = "PRINT_FULL_COLOR";
                                checkTotal = CheckMutliValue(account.PrintFullColor, items[i], warnLvl, status);
                                break;
                            case 2:
                                counterName = "PRINT_SINGLE_COLOR";
                                checkTotal = CheckMutliValue(account.PrintSingleColor, items[i], warnLvl, status);
                                break;
                            case 3:
                                counterName = "COPY_TOTAL";
                                checkTotal = CheckMutliValue(account.CopyTotal, items[i], warnLvl, status);
                                break;
                            case 4:
                                counterName = "COPY_FULL_COLOR";
                                checkTotal = CheckMutliValue(account.CopyFullColor, items[i], warnLvl, status);
                                break;
                            case 5:
                                counterName = "COPY_SINGLE_COLOR";
                                checkTotal = CheckMutliValue(account.CopySingleColor, items[i], warnLvl, status);
                                break;
                            case 6:
                                counterName = "SCAN_TOTAL";
                                checkTotal = CheckMutliValue(account.ScanTotal, items[i], warnLvl, status);
                                break;
                            case 7:
                                counterName = "SCAN_OTHER";
                                checkTotal = CheckMutliValue(account.ScanOther, items[i], warnLvl, status);
                                break;
                            case 8:
                                counterName = "FAX_TRANSMISSION";
                                checkTotal = CheckMutliValue(account.FAXTransmissionPages, items[i], warnLvl, status);
                                break;
                        }
                        // All four lists grow together, so they always have equal length.
                        if (checkTotal)
                        {
                            accountCounterNames.Add(counterName);
                            accountCounterValues.Add(totals[i].ToString());
                            accountCounterLimits.Add(items[i].ToString());
                            accountCounterStatus.Add(status.ToString());
                        }
                    }
                }
            }
            // Callers read the lists by these exact key strings; when nothing qualifies, all four
            // lists are empty but present.
            return new Dictionary<string, List<string>>()
            {
                {
                    "accountCounterNames",accountCounterNames
                },
                {
                    "accountCounterValues",accountCounterValues
                },
                {
                    "accountCounterLimits",accountCounterLimits
                },
                {
                    "accountCounterStatus",accountCounterStatus
                }
            };
        }

        #endregion

        #region private static methods ==============================================================================

        /// <summary>
        /// Returns whether the stored count is still below the threshold that status names. For 4
        /// the threshold is the item (total); for 2 it is floor(total × limit), where limit
        /// receives warnLvl. With item 1000, warnLvl 0.8 and status 2, a total24 of 790 gives true
        /// and 800 gives false. A null total24 makes each comparison false, so the method returns
        /// true, and any other status also returns true.
        /// </summary>
        private static bool CheckMutliValue(long? total24, int total, decimal limit, int status)
        {
            if (Convert.ToInt32(status) == 4)
            {
                if (total24 >= total)
                {
                    return false;
                }

            }
            else if (Convert.ToInt32(status) == 2)
            {
                if (total24 >= Math.Floor(total * limit))
                {
                    return false;
                }
            }
            return true;
        }

        // Return Value:
        // 0: No counter limit
        // 1: Normal
        // 2: Warning level reached
        // 4: Limit reached

        private static int CheckMutliValue(int total, int item, balanceLimits limit, decimal warnLvl)
        {
            // Only counters whose limit is CounterLimit are measured; every other limit setting
            // returns 0. With item 1000 and warnLvl 0.8 the warning line is floor(800) = 800, so
            // totals of 1000 or more give 4, 800 to 999 give 2, and below 800 give 1. A fractional
            // product is rounded down: item 999 at 0.85 gives 849.
            if (limit == balanceLimits.CounterLimit)
            {
                if (total >= item)
                {
                    return 4;
                }
                else if (total >= Math.Floor(item * warnLvl))
                {
                    return 2;
                }
                else
                {
                    return 1;
                }
            }
            else
            {
                // Code 0 adds no bits when ORed in GetAccountStatus, and GetAccountCounterDetails
                // skips it.
                return 0;
            }
        }

        #endregion
    }
}
