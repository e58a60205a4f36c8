/*
 * Builds, once at construction, a dictionary from user-property column names to formatters that
 * turn stored user values into localized display text and back, for CSV export and import. Build
 * registers each formatter through SetFormater, which drops any column that IsSupporting rejects
 * for the current device model and fax-board flag. BuildNoSupportingColumns then gives every
 * rejected property in the descriptor list the shared hidden formatter. The finished map is handed
 * out either directly as column formatters or copied entry by entry as import formatters.
 * IsSupporting reads _model and _isFaxBoardInstalled, so both must be assigned before Build runs.
 */
using VELRITIX.AccessDevice.UserController.ModelHandling;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;
using System.Collections.Generic;
using System;
using System.Reflection;
using OBROVIK.Utility.Common.ImportExport;
using System.Linq;
using System.Text.RegularExpressions;
using VELRITIX.AccessDevice.UserController.ValueObjects;
using VELRITIX.Utility.DomainModel.DeviceUsersManagement.Enums;

namespace AuthenticationSettings
{
    class UserColumnMapper
    {
        /// <summary>
        /// Stored value that the group formatter swaps with the localized "str_lbl_other" text in
        /// both directions.
        /// </summary>
        private const string OtherDisplayName = "Other";
        private UserModel _model;
        ILanguageLocalizer _languageLocalizer;
        private readonly bool _isFaxBoardInstalled;
        /// <summary>
        /// Every descriptor whose Name fails IsSupporting ends up mapped to _hiddenFormatter.
        /// </summary>
        private readonly PropertyInfo[] _allPropertyDescriptors;
        /// <summary>
        /// Filled only during construction; GetColumnFormaters returns this same instance, so
        /// changes made by a caller show up here too.
        /// </summary>
        private readonly IDictionary<string, IColumnFormater> ValueFormaterMap = new Dictionary<string, IColumnFormater>();
        /// <summary>
        /// Its two functions return an empty string and null. One instance is shared by both
        /// password columns and by all unsupported columns.
        /// </summary>
        private readonly FormulaFormater<object> _hiddenFormatter = new FormulaFormater<object>(value => string.Empty, s => null as object);

        /// <summary>
        /// Build runs last because IsSupporting depends on the fields assigned above it.
        /// </summary>
        public UserColumnMapper(UserModel model, bool isFaxBoardInstalled, ILanguageLocalizer localizer, PropertyInfo[] allPropertyDescriptors)
        {
            _isFaxBoardInstalled = isFaxBoardInstalled;
            _model = model;
            _languageLocalizer = localizer;
            _allPropertyDescriptors = allPropertyDescriptors;
            Build();
        }

        public IDictionary<string, IColumnFormater> GetColumnFormaters()
        {
            return ValueFormaterMap;
        }

        public IDictionary<string, IImportFormater> GetImportFormaters()
        {
            // Builds a new dictionary on each call. Because of the as cast, any formatter that
            // does not implement IImportFormater becomes a null value under its key.
            return ValueFormaterMap.ToDictionary(p => p.Key, p => p.Value as IImportFormater);
        }
        private void Build()
        {
            // A single BooleanFormater instance serves both admin-flag columns; its arguments are
            // localization keys for the true and false labels.
            var defaultTrueFalseMap = new BooleanFormater("str_lbl_Yes", "str_lbl_No");
            SetFormater(nameof(UserValue.IsDefaultAdmin), defaultTrueFalseMap);
            SetFormater(nameof(UserValue.IsChangePassword), defaultTrueFalseMap);
            // Password columns use the hidden formatter, so their values always format to an empty
            // string.
            SetFormater(nameof(UserValue.UserPassword), _hiddenFormatter);
            SetFormater(nameof(UserValue.OAuth2Password), _hiddenFormatter);
            // The localized text is looked up once, and both lambdas below capture it.
            var otherName = _languageLocalizer.Localize("str_lbl_other");

            // Example: a stored "Other" displays as the localized label, and that label converts
            // back to "Other"; any other group name passes through unchanged both ways.
            var mapFormaterGroup = new FormulaFormater<string>(
                name => { return name == OtherDisplayName ? otherName : name; },
                name => { return name == otherName ? OtherDisplayName : name; }
                );
            SetFormater(nameof(UserValue.UserAccountId), mapFormaterGroup);
            // Maps the stored integer 1 to the administrator label and 0 to the user label.
            var authorityMapFormater = new MapFormater<int>();
            authorityMapFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS-FORM_ADMINISTRATOR", 1,
                _languageLocalizer);
            authorityMapFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS-FORM_USER", 0,
                _languageLocalizer);
            SetFormater(nameof(UserValue.UserAuthority), authorityMapFormater);

            // When a default language setting exists, "Use device setting" is prepended as the
            // first option. BuildMapFormater turns it into the key
            // OPT_DEVICE_SETTINGS_VALUE_USE_DEVICE_SETTING.
            if (_model.UserDefaultLanguageSetting != null)
            {
                SetFormater(nameof(UserValue.UserLanguage),
                    BuildMapFormater(_model.AllLanguages.Prepend("Use device setting")));
            }
            else
            {
                SetFormater(nameof(UserValue.UserLanguage), BuildMapFormater(_model.AllLanguages));
            }

            if (_model.UserDefaultSystemUserSetting != null)
            {
                SetFormater(nameof(UserValue.UserDefaultOperation),
                    BuildMapFormater(_model.AllOperations.Prepend("Use device setting")));
            }
            else
            {
                SetFormater(nameof(UserValue.UserDefaultOperation), BuildMapFormater(_model.AllOperations));
            }


            // Send operations and address book types never get the prepended device-setting
            // option.
            SetFormater(nameof(UserValue.UserSendDefaultOperation), BuildMapFormater(_model.AllSendOperations));
            SetFormater(nameof(UserValue.UserDefaultAddressBook), BuildMapFormater(_model.AllAddressBookTypes));

            // A single on/off formatter is shared by every simple restriction column below.
            var onOffMapFormater = new BooleanFormater("str_lbl_on", "str_lbl_off");
            SetFormater(nameof(UserValue.RestrPrintBlackAndWhite), onOffMapFormater);
            SetFormater(nameof(UserValue.RestrPrintFullColor), onOffMapFormater);
            SetFormater(nameof(UserValue.RestrCopyBlackAndWhite), onOffMapFormater);
            SetFormater(nameof(UserValue.RestrCopySingleColor), onOffMapFormater);
            SetFormater(nameof(UserValue.RestrCopyFullColor), onOffMapFormater);
            SetFormater(nameof(UserValue.RestrFaxTX), onOffMapFormater);
            SetFormater(nameof(UserValue.RestrSend), onOffMapFormater);
            SetFormater(nameof(UserValue.RestrStoreInBox), onOffMapFormater);
            SetFormater(nameof(UserValue.RestrStoringInMemory), onOffMapFormater);

            // Duplex, combine and EcoPrint each get their own map from stored English text to
            // localized labels. All three reuse the same key for their "Off" entry.
            var printDuplexMapFormater = new MapFormater<string>();
            printDuplexMapFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_OFF", "Off",
                _languageLocalizer);
            printDuplexMapFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_PERMIT2SIDEDONLY",
                "Permit 2-sided only", _languageLocalizer);
            SetFormater(nameof(UserValue.RestrDuplex), printDuplexMapFormater);

            var printCombineMapFormater = new MapFormater<string>();
            printCombineMapFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_OFF", "Off",
                _languageLocalizer);
            printCombineMapFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_PERMIT2INONEAND4INONEONLY",
                "Permit 2 in 1 and 4 in 1 only", _languageLocalizer);
            printCombineMapFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_PERMIT4INONEONLY",
                "Permit 4 in 1 only", _languageLocalizer);
            SetFormater(nameof(UserValue.RestrCombine), printCombineMapFormater);

            var printEcoPrintMapFormater = new MapFormater<string>();
            printEcoPrintMapFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_OFF", "Off",
                _languageLocalizer);
            printEcoPrintMapFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_PERMITECOPRINTONLY", "Permit EcoPrint only",
            _languageLocalizer);
            SetFormater(nameof(UserValue.RestrEcoPrint), printEcoPrintMapFormater);
            SetFormater(nameof(UserValue.RestrPowerUserPaperSetting), onOffMapFormater);
            SetFormater(nameof(UserValue.RestrPowerUserAddressBook), onOffMapFormater);
            SetFormater(nameof(UserValue.RestrPowerUserAuthJobAccDocBox), onOffMapFormater);
            SetFormater(nameof(UserValue.RestrPowerUserNetworkSetting), onOffMapFormater);
            SetFormater(nameof(UserValue.RestrPowerUserBasicSetting), onOffMapFormater);
            SetFormater(nameof(UserValue.RestrPowerUserAdvanceSetting), onOffMapFormater);
            // SetFormater never adds unsupported columns, so this indexer assignment only creates
            // new keys and never replaces a formatter registered above.
            BuildNoSupportingColumns();
        }

        /// <summary>
        /// Derives each option's localization key by replacing every hyphen, parenthesis, space,
        /// colon, backslash or slash with an underscore and upper-casing the result. For example,
        /// "A/B (C)" becomes OPT_DEVICE_SETTINGS_VALUE_A_B__C_.
        /// </summary>
        private MapFormater<string> BuildMapFormater(IEnumerable<string> values)
        {
            var groupMapFormater = new MapFormater<string>();
            var replaceAllowed = new Regex(@"[-\(\) : \\\/]");
            foreach (var item in values)
            {
                var localizationKey = "OPT_DEVICE_SETTINGS_VALUE_"
                    + replaceAllowed.Replace(item, "_").ToUpperInvariant();
                groupMapFormater.AddValueToLocalizationMap(localizationKey, item,
                    _languageLocalizer);
            }
            return groupMapFormater;
        }

        /// <summary>
        /// Dictionary.Add throws on a duplicate key, so each column may be registered only once
        /// during Build.
        /// </summary>
        private void SetFormater(string column, IColumnFormater formater)
        {
            if (IsSupporting(column))
            {
                ValueFormaterMap.Add(column, formater);
            }
        }
        private void BuildNoSupportingColumns()
        {
            foreach (var item in _allPropertyDescriptors)
            {
                if (!IsSupporting(item.Name))
                {
                    ValueFormaterMap[item.Name] = _hiddenFormatter; // hidden property
                }
            }
        }
        /// <summary>
        /// Any column not listed in this switch falls to the default and counts as supported.
        /// Listed columns depend on a model support flag, on a non-null current value, or on a
        /// non-empty option list.
        /// </summary>
        private bool IsSupporting(string column)
        {
            var result = false;
            switch (column)
            {
                case ColumnNames.RestrPrintBlackAndWhite:
                    result = _model.SupportPrintBlackAndWhite;
                    break;
                case ColumnNames.UserLanguage:
                    result = _model.UserLanguage != null;
                    break;
                case ColumnNames.UserKeyboardLanguage:
                    result = _model.UserKeyboardLanguageSetting != null;
                    break;
                case ColumnNames.UserDefaultOperation:
                    result = _model.UserDefaultOperation != null;
                    break;
                case ColumnNames.UserSendDefaultOperation:
                    result = _model.UserSendDefaultOperation != null;
                    break;
                case ColumnNames.UserDefaultAddressBook:
                    result = _model.UserDefaultAddressBook != null;
                    break;
                case ColumnNames.UserDefaultExternalAddressBook:
                    result = true;
                    break;
                case ColumnNames.RestrPrintFullColor:
                    result = _model.SupportPrintFullColor;
                    break;
                case ColumnNames.RestrCopyBlackAndWhite:
                    result = _model.SupportCopyBlackAndWhite;
                    break;
                case ColumnNames.RestrCopySingleColor:
                    result = _model.SupportCopySingleColor;
                    break;
                case ColumnNames.RestrCopyFullColor:
                    result = _model.SupportCopyFullColor;
                    break;
                case ColumnNames.RestrFaxTX:
                    // This needs both model support and the fax-board flag. UsersImporter always
                    // passes true, so on import only model support matters.
                    result = _model.SupportFaxTx && _isFaxBoardInstalled;
                    break;
                case ColumnNames.RestrSend:
                    result = _model.SupportSend;
                    break;
                case ColumnNames.RestrStoreInBox:
                    result = _model.SupportStoreInBox;
                    break;
                case ColumnNames.RestrStoringInMemory:
                    result = _model.SupportStoringInMemory;
                    break;
                case ColumnNames.RestrDuplex:
                    // A null or empty duplex option list marks the column unsupported, which hides
                    // it.
                    result = _model.AllSupportDuplex != null && _model.AllSupportDuplex.Count > 0;
                    break;
                case ColumnNames.RestrCombine:
                    result = _model.AllSupportCombine != null && _model.AllSupportCombine.Count > 0;
                    break;
                case ColumnNames.RestrEcoPrint:
                    result = _model.AllSupportEcoPrint != null && _model.AllSupportEcoPrint.Count > 0;
                    break;
                case ColumnNames.RestrPowerUserPaperSetting:
                    result = _model.SupportPowerUserPaperSetting;
                    break;
                case ColumnNames.RestrPowerUserAddressBook:
                    result = _model.SupportPowerUserAddressBook;
                    break;
                case ColumnNames.RestrPowerUserAuthJobAccDocBox:
                    result = _model.SupportPowerUserAuthJobAccDocBox;
                    break;
                case ColumnNames.RestrPowerUserNetworkSetting:
                    result = _model.SupportPowerUserNetworkSetting;
                    break;
                case ColumnNames.RestrPowerUserBasicSetting:
                    result = _model.SupportPowerUserBasicSetting;
                    break;
                case ColumnNames.RestrPowerUserAdvanceSetting:
                    result = _model.SupportPowerUserAdvanceSetting;
                    break;
                default:
                    result = true;
                    break;
            }
            return result;
        }

    }
}
