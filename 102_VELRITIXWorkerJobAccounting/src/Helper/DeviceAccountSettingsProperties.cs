/*
 * Describes which job-accounting settings a device offers, and turns setting values read back from
 * a UI into an AccountsDeviceValue. The four-argument constructor fills AllProperties with one
 * entry per numeric UI item ID. Which entries it adds depends on the model's support flags, the
 * local device generation and fax/scan support. GetDeviceAccountSettingsProperties then groups
 * those entries by UI section. GetAccountsDeviceValue goes the other way: it maps a dictionary of
 * item ID to string onto enum fields using the same ID numbers and the same value arrays, so both
 * directions must keep matching IDs and array order. Its private Get helpers run after its main
 * switch, and each fills its own fields of the result.
 */
using VELRITIX.AccessDevice.AccountController.ModelHandling;
using VELRITIX.Utility.DomainModel.JobAccounting.Enums;
using VELRITIX.Utility.DomainModel.JobAccounting.Properties;
using VELRITIX.Utility.DomainModel.JobAccounting.Values;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace VELRITIX.Worker.JobAccounting.Helper
{
    public class DeviceAccountSettingsProperties : DeviceAccountHelper
    {
        #region Consts
        private const string EnableValue = "ENABLE";
        private const string DisableValue = "DISABLE";
        private const string WarningOnlyValue = "WARNING_ONLY";
        private const string CancelAccountErrorValue = "CANCEL_ACCOUNT_ERROR";
        private const string CancelImmediatelyValue = "CANCEL_IMMEDIATELY";
        private const string CancelValue = "CANCEL";
        #endregion

        #region Properties
        /// <summary>
        /// Keyed by UI item ID. Only the four-argument constructor creates this dictionary, so with
        /// the one-argument constructor it stays null.
        /// </summary>
        private Dictionary<int, DeviceAccountSettingsProperty> allProperties;
        public Dictionary<int, DeviceAccountSettingsProperty> AllProperties
        {
            get { return allProperties; }
            private set { allProperties = value; }
        }

        /// <summary>
        /// Type strings for media table entries: each table gets one group entry plus two child
        /// entries, one for size and one for type.
        /// </summary>
        private const string MediaGroupPropType = "mediaGroup";
        private const string MediaChildPropType = "mediaChild";
        private const string PrintName = "Print";
        private const string CopyName = "Copy";
        private const string FaxName = "Fax";
        private const string ScanName = "Scan";
        #endregion
        #region Data

        /// <summary>
        /// Order matters here: GetAccountsDeviceValue casts the position of the matched string to
        /// ManagementTypes, so LOCAL becomes 0 and NETWORK becomes 1.
        /// </summary>
        readonly string[] managementTypeValues = new[]
        {
            "LOCAL",
            "NETWORK",
        };
        /// <summary>
        /// For item 513 the matched position is cast to accountModesMain (DISABLE 0, ENABLE 1).
        /// Items 514–517 reuse these strings but are compared by text in GetAccountMode.
        /// </summary>
        readonly string[] enableDisableValues = new[]
        {
            "DISABLE",
            "ENABLE",
        };
        /// <summary>
        /// These strings become part of errorReports member names in GetErrorReport, e.g.
        /// "Illegal_ON_Exceed_OFF".
        /// </summary>
        readonly string[] onOffValues = new[]
        {
            "OFF",
            "ON",
        };
        /// <summary>
        /// The constructor picks entries from this array by position, so reordering it changes
        /// which cancel choices each error item offers.
        /// </summary>
        readonly string[] errorCancelValues = new[]
        {
            "WARNING_ONLY",
            "CANCEL_ACCOUNT_ERROR",
            "CANCEL_IMMEDIATELY",
            "CANCEL",
        };
        /// <summary>
        /// The matched position is cast straight to printPermissions: PROHIBIT_ACCOUNTS becomes 0
        /// and PERMIT_ACCOUNTS becomes 1.
        /// </summary>
        readonly string[] printPermissionValues = new[]
        {
            "PROHIBIT_ACCOUNTS",
            "PERMIT_ACCOUNTS",
        };
        /// <summary>
        /// Positions are shifted by one before the cast to balancePatterns, so TOTAL_ACCOUNTS
        /// becomes 1 and SPLIT_ACCOUNTS becomes 2.
        /// </summary>
        readonly string[] balancePatternValues = new[]
        {
            "TOTAL_ACCOUNTS",
            "SPLIT_ACCOUNTS",
        };
        #endregion
        #region Constructor
        /// <summary>
        /// Sets only Model and the generation and builds no property table. GetAccountsDeviceValue
        /// needs just Model and LocalGeneration, but the section getters read AllProperties.
        /// </summary>
        public DeviceAccountSettingsProperties(AccountModel model)
        {
            this.Model = model;
            this.SetLocalGeneration();
        }
        public DeviceAccountSettingsProperties(AccountModel model, bool isFaxSupported, bool isScanSupported, bool isDeviceProperties)
        {
            this.AllProperties = new Dictionary<int, DeviceAccountSettingsProperty>();
            this.Model = model;
            this.IsDeviceProperties = isDeviceProperties;
            // LocalGeneration is set here first because the generation branches below read it.
            this.SetLocalGeneration();
            // The five read-only text items 257–261, with UI order 1–5, exist only in
            // device-properties mode; elsewhere AddProperty would drop them anyway as read-only.
            if (isDeviceProperties)
            {
                AddProperty(257, DeviceAccountSettingsUISection.External, true, TEXT_PROP_TYPE, 1);
                AddProperty(258, DeviceAccountSettingsUISection.External, true, TEXT_PROP_TYPE, 2);
                AddProperty(259, DeviceAccountSettingsUISection.External, true, TEXT_PROP_TYPE, 3);
                AddProperty(260, DeviceAccountSettingsUISection.External, true, TEXT_PROP_TYPE, 4);
                AddProperty(261, DeviceAccountSettingsUISection.External, true, TEXT_PROP_TYPE, 5);
            }

            // General
            if (Model.Support_AccountModeMain)
                AddProperty(513, DeviceAccountSettingsUISection.GENERAL, false, OPTION_PROP_TYPE, 1, values: enableDisableValues);
            if (Model.Support_JobAccountAccess)
                AddProperty(519, DeviceAccountSettingsUISection.GENERAL, false, OPTION_PROP_TYPE, 2, values: managementTypeValues);

            // Function items are 514 copy, 515 print, 516 scan and 517 fax, the same IDs
            // GetAccountMode reads. A3 marks scan and fax read-only when the device lacks them.
            // The BW group adds only print, at order 3. The FC group makes all of them read-only
            // and adds fax only when the model has at least one fax port. Other generations add
            // none.
            if (LocalGeneration is LocalDeviceGeneration.A3)
            {
                AddProperty(514, DeviceAccountSettingsUISection.GENERAL, false, OPTION_PROP_TYPE, 3, values: enableDisableValues);
                AddProperty(515, DeviceAccountSettingsUISection.GENERAL, false, OPTION_PROP_TYPE, 4, values: enableDisableValues);
                AddProperty(516, DeviceAccountSettingsUISection.GENERAL, isScanSupported is false, OPTION_PROP_TYPE, 5, values: enableDisableValues);
                AddProperty(517, DeviceAccountSettingsUISection.GENERAL, isFaxSupported is false, OPTION_PROP_TYPE, 6, values: enableDisableValues);
            }
            else if (LocalGeneration is LocalDeviceGeneration.BW_Basic or LocalDeviceGeneration.BW or LocalDeviceGeneration.HP)
                AddProperty(515, DeviceAccountSettingsUISection.GENERAL, false, OPTION_PROP_TYPE, 3, values: enableDisableValues);
            else if (LocalGeneration is LocalDeviceGeneration.FC or LocalDeviceGeneration.FC_Plus or LocalDeviceGeneration.BW_Plus or LocalDeviceGeneration.Kodak)
            {
                AddProperty(514, DeviceAccountSettingsUISection.GENERAL, true, OPTION_PROP_TYPE, 3, values: enableDisableValues);
                AddProperty(515, DeviceAccountSettingsUISection.GENERAL, true, OPTION_PROP_TYPE, 4, values: enableDisableValues);
                AddProperty(516, DeviceAccountSettingsUISection.GENERAL, true, OPTION_PROP_TYPE, 5, values: enableDisableValues);
                if (Model.MaxFaxPortNum > 0)
                    AddProperty(517, DeviceAccountSettingsUISection.GENERAL, true, OPTION_PROP_TYPE, 6, values: enableDisableValues);
            }

            // Media
            string[] illegalCancelValues, exceededCancelValues;
            // Media tables are built only when the model lists both sizes and types. Each table
            // offers the model's full size and type lists.
            if (Model.Media_Size.Count > 0 && Model.Media_Type.Count > 0)
            {
                var mediaCounters = this.Model.MediaCounters;
                for (int mediaNr = 0; mediaNr < mediaCounters; mediaNr++)
                {
                    int tableNr = mediaNr + 1;
                    // The ID is a decimal concatenation, not a sum: table 1 gives 10261 for size
                    // and 10251 for type, and table 12 gives 102612. GetMediaInfo rebuilds the
                    // same IDs.
                    int mediaSizeUIItemID = int.Parse(1026.ToString() + tableNr.ToString());
                    int mediaTypeUIItemID = int.Parse(1025.ToString() + tableNr.ToString());

                    // The group entry is keyed by the bare table number and ordered by it; its two
                    // children use orders 1 and 2 within the group.
                    AddProperty(tableNr, DeviceAccountSettingsUISection.Media, false, MediaGroupPropType, tableNr);
                    AddProperty(mediaSizeUIItemID, DeviceAccountSettingsUISection.Media, false, MediaChildPropType, 1, values: Model.Media_Size.ToArray());
                    AddProperty(mediaTypeUIItemID, DeviceAccountSettingsUISection.Media, false, MediaChildPropType, 2, values: Model.Media_Type.ToArray());
                }
            }

            // Error
            AddProperty(769, DeviceAccountSettingsUISection.Error, !Model.Support_ErrorReport, OPTION_PROP_TYPE, 1, values: onOffValues);
            // 769 is read-only without error-report support, and 771 without per-setting report
            // support.
            AddProperty(771, DeviceAccountSettingsUISection.Error, !Model.Support_ErrorReport_EachSetting, OPTION_PROP_TYPE, 2, values: onOffValues);
            // Illegal-account choices are CANCEL_ACCOUNT_ERROR, then WARNING_ONLY.
            // Exceeded-account choices are CANCEL and CANCEL_IMMEDIATELY, plus WARNING_ONLY when
            // the model supports alert-only.
            illegalCancelValues = new[] { errorCancelValues[1], errorCancelValues[0] };
            if (Model.Support_Cancel_Exceeded_AlertOnly)
                exceededCancelValues = new[] { errorCancelValues[3], errorCancelValues[2], errorCancelValues[0] };
            else
                exceededCancelValues = new[] { errorCancelValues[3], errorCancelValues[2] };
            AddProperty(770, DeviceAccountSettingsUISection.Error, !Model.Support_Cancel_IllegalAccount, OPTION_PROP_TYPE, 3, values: illegalCancelValues);
            AddProperty(773, DeviceAccountSettingsUISection.Error, false, OPTION_PROP_TYPE, 4, values: exceededCancelValues);

            // Other
            AddProperty(775, DeviceAccountSettingsUISection.Other, false, OPTION_PROP_TYPE, 1, values: printPermissionValues);
            // Print permission 775 is always offered, but balance pattern 777 is offered only for
            // the listed generations.
            if (LocalGeneration is LocalDeviceGeneration.A3 or LocalDeviceGeneration.FC
                or LocalDeviceGeneration.FC_Plus or LocalDeviceGeneration.BW_Plus
                or LocalDeviceGeneration.Kodak or LocalDeviceGeneration.FC_Basic)
                AddProperty(777, DeviceAccountSettingsUISection.Other, false, OPTION_PROP_TYPE, 2, values: balancePatternValues);
        }
        /// <summary>
        /// Outside device-properties mode, read-only entries are not added at all, so the table
        /// holds only editable settings. Dictionary.Add throws ArgumentException if an ID is added
        /// twice.
        /// </summary>
        private void AddProperty(int id, DeviceAccountSettingsUISection section, bool readOnly, string type, int uiOrderNumber)
        {
            if (!IsDeviceProperties)
            {
                if (readOnly)
                    return;
            }

            var asp = new DeviceAccountSettingsProperty
            {
                ReadOnly = readOnly,
                Section = section,
                Type = type,
                UiOrderNumber = uiOrderNumber
            };

            AllProperties.Add(id, asp);
        }
        /// <summary>
        /// Same rule as the overload above, but it also attaches the option list; the array
        /// reference is stored as given.
        /// </summary>
        private void AddProperty(int id, DeviceAccountSettingsUISection section, bool readOnly, string type, int uiOrderNumber, string[] values)
        {
            if (!IsDeviceProperties)
            {
                if (readOnly)
                    return;
            }

            var asp = new DeviceAccountSettingsProperty
            {
                ReadOnly = readOnly,
                Section = section,
                Type = type,
                UiOrderNumber = uiOrderNumber,
                Values = values
            };

            AllProperties.Add(id, asp);
        }
        #endregion
        #region Get Methods
        /// <summary>
        /// Walks every enum member in declaration order. A section with no properties is left out
        /// of the result rather than added with an empty dictionary.
        /// </summary>
        public Dictionary<DeviceAccountSettingsUISection, DeviceAccountSettingsSectionValues> GetDeviceAccountSettingsProperties()
        {
            Dictionary<DeviceAccountSettingsUISection, DeviceAccountSettingsSectionValues> result = new();

            foreach (DeviceAccountSettingsUISection sec in Enum.GetValues(typeof(DeviceAccountSettingsUISection)))
            {
                var ss = GetSectionValues(sec);
                if (ss.SupportedSettings.Any())
                    result.Add(sec, ss);
            }

            return result;
        }
        private DeviceAccountSettingsSectionValues GetSectionValues(DeviceAccountSettingsUISection section)
        {
            var dasv = new DeviceAccountSettingsSectionValues();
            var dass = this.GetSectionProperties(section);
            dasv.SupportedSettings = dass;
            return dasv;
        }
        /// <summary>
        /// A linear filter over AllProperties for one section; the Select passes each pair through
        /// unchanged.
        /// </summary>
        private Dictionary<int, DeviceAccountSettingsProperty> GetSectionProperties(DeviceAccountSettingsUISection section)
        {
            return this.AllProperties.Where(x => section == x.Value.Section)
                                     .Select(x => x)
                                     .ToDictionary(x => x.Key, x => x.Value);
        }
        #endregion
        #region Set Methods
        /// <summary>
        /// Empty input returns an AccountsDeviceValue with none of these fields set. Null values
        /// are skipped only in the switch; the helpers below read the dictionary on their own.
        /// </summary>
        public AccountsDeviceValue GetAccountsDeviceValue(Dictionary<int, string> uiValues)
        {
            var adv = new AccountsDeviceValue();

            if (uiValues.Any())
            {
                //General
                foreach (var item in uiValues)
                {
                    string value = item.Value;

                    if (value == null)
                        continue;

                    switch (item.Key)
                    {
                        case 513:
                            // FindIndex returns -1 for a string not in the array, and that -1 is
                            // cast as is. A match gives its position, e.g. ENABLE gives 1.
                            int indexAccountModeMain = Array.FindIndex(enableDisableValues, x => x == value);
                            adv.AccountModeMain = (accountModesMain)indexAccountModeMain;
                            break;
                        case 519:
                            int indexManagementType = Array.FindIndex(managementTypeValues, x => x == value);
                            adv.ManagementType = (ManagementTypes)indexManagementType;
                            break;
                        case 775:
                            int indexPrintPermission = Array.FindIndex(printPermissionValues, x => x == value);
                            adv.PrintPermission = (printPermissions)indexPrintPermission;
                            break;
                        case 777:
                            int indexBalancepattern = Array.FindIndex(balancePatternValues, x => x == value);
                            // A value not in the array leaves BalancePattern as it was.
                            if (indexBalancepattern != -1) //読み込んだ値が存在する場合
                            {
                                indexBalancepattern += 1;
                                adv.BalancePattern = (balancePatterns)indexBalancepattern;
                            }
                            break;
                        default:
                            break;
                    }
                }
                // Each helper writes separate fields, so their order does not change the result.
                this.GetAccountMode(ref uiValues, ref adv);
                this.GetMediaInfo(ref uiValues, ref adv);
                this.GetErrorReport(ref uiValues, ref adv);
                this.GetErrorCancel(ref uiValues, ref adv);
            }

            return adv;
        }
        /// <summary>
        /// Builds an accountModes member name from the items set to ENABLE, in the fixed order Fax,
        /// Scan, Print, Copy, joined by underscores. For example, scan and copy enabled gives
        /// "Scan_Copy". If nothing is enabled the result is Off; a name with no matching member
        /// leaves Invalid.
        /// </summary>
        private void GetAccountMode(ref Dictionary<int, string> uiValues, ref AccountsDeviceValue adv)
        {
            adv.AccountMode = accountModes.Invalid;

            String accountModeValue = String.Empty;
            var faxValue = uiValues.GetValueOrDefault(517);     //fax
            var scanValue = uiValues.GetValueOrDefault(516);    //scan
            var printValue = uiValues.GetValueOrDefault(515);   //print
            var copyValue = uiValues.GetValueOrDefault(514);    //copy

            if (faxValue == EnableValue)
                accountModeValue += "Fax_";
            if (scanValue == EnableValue)
                accountModeValue += "Scan_";
            if (printValue == EnableValue)
                accountModeValue += "Print_";
            if (copyValue == EnableValue)
                accountModeValue += "Copy_";

            if (accountModeValue == String.Empty)
            {
                adv.AccountMode = accountModes.Off;
                return;
            }
            else
                accountModeValue = accountModeValue.Remove(accountModeValue.Length - 1);

            // The public static fields of an enum are its members; GetRawConstantValue yields a
            // member's underlying value, which is cast back to the enum.
            var fieldInfos = typeof(accountModes).GetFields(BindingFlags.Public | BindingFlags.Static);
            foreach (var field in fieldInfos)
            {
                if (field.Name.Equals(accountModeValue))
                    adv.AccountMode = (accountModes)field.GetRawConstantValue();
            }
        }
        private void GetMediaInfo(ref Dictionary<int, string> uiValues, ref AccountsDeviceValue adv)
        {
            // Uses the same ID formula as the constructor. An ID absent from the input gives a
            // null entry, so both lists always have MediaCounters entries. Without model sizes and
            // types, MediaSize and MediaType are left untouched.
            if (Model.Media_Size.Count > 0 && Model.Media_Type.Count > 0)
            {
                //MultipleMedia
                var mediaCounters = this.Model.MediaCounters;

                string[] mediaSizeArray = new string[mediaCounters];
                string[] mediaTypeArray = new string[mediaCounters];

                for (int mediaNr = 0; mediaNr < mediaCounters; mediaNr++)
                {
                    int tableNr = mediaNr + 1;
                    int mediaSizeUIItemID = int.Parse(1026.ToString() + tableNr.ToString());
                    int mediaTypeUIItemID = int.Parse(1025.ToString() + tableNr.ToString());

                    var sizeItem = uiValues.GetValueOrDefault(mediaSizeUIItemID);
                    mediaSizeArray[mediaNr] = sizeItem;

                    var typeItem = uiValues.GetValueOrDefault(mediaTypeUIItemID);
                    mediaTypeArray[mediaNr] = typeItem;
                }
                adv.MediaSize = mediaSizeArray.ToList();
                adv.MediaType = mediaTypeArray.ToList();
            }
        }
        private void GetErrorReport(ref Dictionary<int, string> uiValues, ref AccountsDeviceValue adv)
        {
            adv.ErrorReport = errorReports.Invalid;

            // On A3 the 769 value fills both halves, so ON gives "Illegal_ON_Exceed_ON". On other
            // generations, 769 OFF with 771 ON gives "Illegal_OFF_Exceed_ON". A missing half gives
            // Invalid.
            bool isA3 = LocalGeneration == LocalDeviceGeneration.A3;
            var defaultReport = uiValues.GetValueOrDefault(769);    // Illegal Account State Report.
            var Report = uiValues.GetValueOrDefault(771);           // Exceeded Account State Report.
            if (isA3)
                Report = defaultReport;
            if (defaultReport == null || Report == null)
            {
                adv.ErrorReport = errorReports.Invalid;
                return;
            }

            var txt = "Illegal_" + defaultReport + "_Exceed_" + Report;
            var fieldInfos = typeof(errorReports).GetFields(BindingFlags.Public | BindingFlags.Static);
            foreach (var field in fieldInfos)
            {
                if (field.Name.Equals(txt))//名前が一致しているか？
                    adv.ErrorReport = (errorReports)field.GetRawConstantValue();
            }
        }
        private void GetErrorCancel(ref Dictionary<int, string> uiValues, ref AccountsDeviceValue adv)
        {
            adv.ErrorCancel = errorCancels.Invalid;

            // A missing 770 defaults to CANCEL and so takes the non-warning branch below. A
            // missing 773 ends with Invalid.
            var defaultCancel = uiValues.GetValueOrDefault(770, CancelValue);//Illegal Account State: Cancel Job
            var cancel = uiValues.GetValueOrDefault(773);//Exceeded Account State: Cancel Job

            if (defaultCancel == null || cancel == null)
            {
                adv.ErrorCancel = errorCancels.Invalid;
                return;
            }

            // An illegal-account value of WARNING_ONLY selects the Warning variants; any other
            // value, including the CANCEL default, selects the plain ones. An exceeded value other
            // than WARNING_ONLY, CANCEL_IMMEDIATELY or CANCEL leaves Invalid.
            if (defaultCancel == WarningOnlyValue)
            {
                if (cancel == WarningOnlyValue)
                    adv.ErrorCancel = errorCancels.CancelAccountWarning;
                else if (cancel == CancelImmediatelyValue)
                    adv.ErrorCancel = errorCancels.CancelImmediatelyWarning;
                else if (cancel == CancelValue)
                    adv.ErrorCancel = errorCancels.CancelCancelWarning;
            }
            else
            {
                if (cancel == WarningOnlyValue)
                    adv.ErrorCancel = errorCancels.CancelAccount;
                else if (cancel == CancelImmediatelyValue)
                    adv.ErrorCancel = errorCancels.CancelImmediately;
                else if (cancel == CancelValue)
                    adv.ErrorCancel = errorCancels.CancelCancel;
            }
        }
        #endregion
    }
}
