/*
 * Builds, for one device's user model, the value converters that turn model values into CSV text
 * on export and back on import, keyed by column header. The constructor stores the model, fax
 * board flag, localizer and property list, then fills the dictionary. Each formater is registered
 * only if IsModelSupported accepts its column for this model. A final pass maps every listed
 * property the model does not support to a formater that writes an empty string and reads null.
 * Export callers get that dictionary itself, while import callers get a new dictionary with the
 * same keys. Localized labels are resolved once, during construction.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using VELRITIX.AccessDevice.UserController.ModelHandling;
using VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.CSV.Map;
using OBROVIK.Utility.Common.Email.Abstract;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater;
using OBROVIK.Utility.Common.ImportExport.ColumnFormater.Abstract;

namespace VELRITIX.Worker.DeviceUsersManagement.Services.ImportExportManager.FileReaders.CSV
{
    /// <summary>
    /// Helper Class that setup formaters for export/import CSV
    /// </summary>
    internal class UserFormaters
    {
        /// <summary>
        /// Model value that the UserAccountId formater swaps for the localized "other" label on
        /// export and restores on import.
        /// </summary>
        private const string otherValue = "Other";

        /// <summary>
        /// Feeds only the RestrFaxTX support check, where it is combined with the model's own fax
        /// flag.
        /// </summary>
        private bool isFaxBoardInstalled;
        /// <summary>
        /// Keyed by header name. AddFormater uses Add, so registering one header twice throws
        /// ArgumentException. The unsupported-property pass uses the indexer instead, which
        /// overwrites.
        /// </summary>
        private IDictionary<string, IColumnFormater> formaters = new Dictionary<string, IColumnFormater>();
        private UserModel userModel;
        private ILanguageLocalizer localizer;
        /// <summary>
        /// Read only by the unsupported-property pass, which matches each property's Name against
        /// the column constants.
        /// </summary>
        PropertyInfo[] properties;

        /// <summary>
        /// Writes every value as an empty string and reads every cell as null. One instance serves
        /// the password columns and every unsupported property, so those columns come out blank in
        /// an export.
        /// </summary>
        private IColumnFormater emptyFormater = new FormulaFormater<object>(new Func<object, string>(value => string.Empty), new Func<string, object>(key => null));

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="userModel">Instance of user model</param>
        /// <param name="isFaxBoardInstalled">Flag if device has Fax board installed on it</param>
        /// <param name="localizer">Instance of localizer</param>
        /// <param name="properties">Device fields/properties/columns</param>
        public UserFormaters(UserModel userModel, bool isFaxBoardInstalled, ILanguageLocalizer localizer, PropertyInfo[] properties)
        {
            this.isFaxBoardInstalled = isFaxBoardInstalled;
            this.userModel = userModel;
            this.localizer = localizer;
            this.properties = properties;

            // Must run after the fields above are set, because it reads userModel, localizer and
            // properties.
            InitFormaters();
        }

        /// <summary>
        /// Get export formaters
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, IColumnFormater> GetExportFormaters()
        {
            // Returns the live dictionary rather than a copy, so a caller's changes affect this
            // instance.
            return formaters;
        }

        /// <summary>
        /// Get dictionary of import formaters
        /// </summary>
        /// <returns></returns>
        public IDictionary<string, IImportFormater> GetImportFormaters()
        {
            // The `as` cast yields null for any formater that does not implement IImportFormater,
            // so such a column ends up with a null entry rather than being left out.
            return formaters.ToDictionary(f => f.Key, f => f.Value as IImportFormater);
        }

        /// <summary>
        /// Registers the known columns first and runs the empty-formater pass last, so that pass
        /// only fills names the earlier calls skipped as unsupported.
        /// </summary>
        private void InitFormaters()
        {
            // A single instance is shared by both Yes/No columns; the arguments are localization
            // keys.
            var booleanFormater = new BooleanFormater("str_lbl_Yes", "str_lbl_No");
            AddFormater(UserCsvColumns.IsDefaultAdmin, booleanFormater);
            AddFormater(UserCsvColumns.IsChangePassword, booleanFormater);

            // Password columns export blank and import as null, so passwords never leave the
            // device through CSV.
            AddFormater(UserCsvColumns.UserPassword, emptyFormater);
            AddFormater(UserCsvColumns.OAuth2Password, emptyFormater);

            var otherString = localizer.Localize("str_lbl_other");
            // A model value of "Other" is written as the localized str_lbl_other text, and that
            // text reads back as "Other". Any other value passes through unchanged in both
            // directions.
            var otherFormater = new FormulaFormater<string>(value => value == otherValue ? otherString : value, value => value == otherString ? otherValue : value);
            AddFormater(UserCsvColumns.UserAccountId, otherFormater);

            // Maps the stored integer 1 to the administrator label and 0 to the user label, in
            // both directions.
            var mapFormater = new MapFormater<int>();
            mapFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS-FORM_ADMINISTRATOR", 1, localizer);
            mapFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS-FORM_USER", 0, localizer);
            AddFormater(UserCsvColumns.UserAuthority, mapFormater);

            // This branch decides whether "Use device setting" becomes the first option, based on
            // UserDefaultLanguageSetting. Whether the formater is kept at all depends on a
            // separate check: IsModelSupported tests UserLanguage instead.
            if (userModel.UserDefaultLanguageSetting != null)
            {
                AddFormater(UserCsvColumns.UserLanguage, CreateMappingFormaterFromList(userModel.AllLanguages.Prepend("Use device setting")));
            }
            else 
            {
                AddFormater(UserCsvColumns.UserLanguage, CreateMappingFormaterFromList(userModel.AllLanguages));
            }
            
            // Same pattern as for the language: UserDefaultSystemUserSetting decides whether "Use
            // device setting" is prepended, while UserDefaultOperation decides support.
            if (userModel.UserDefaultSystemUserSetting != null)
            {
                AddFormater(UserCsvColumns.UserDefaultOperation, CreateMappingFormaterFromList(userModel.AllOperations.Prepend("Use device setting")));
            }
            else 
            {
                AddFormater(UserCsvColumns.UserDefaultOperation, CreateMappingFormaterFromList(userModel.AllOperations));
            }
            // Send operation and default address book get only the model's own list, with no "Use
            // device setting" entry.
            AddFormater(UserCsvColumns.UserSendDefaultOperation, CreateMappingFormaterFromList(userModel.AllSendOperations));
            AddFormater(UserCsvColumns.DefaultAddressBook, CreateMappingFormaterFromList(userModel.AllAddressBookTypes));
            
            // One on/off instance is shared by every restriction flag below, and each flag is
            // registered only when its support check passes.
            var booleanFormaterOnOff = new BooleanFormater("str_lbl_on", "str_lbl_off");
            AddFormater(UserCsvColumns.RestrPrintBlackAndWhite, booleanFormaterOnOff);

            AddFormater(UserCsvColumns.RestrPrintFullColor, booleanFormaterOnOff);
            AddFormater(UserCsvColumns.RestrCopyBlackAndWhite, booleanFormaterOnOff);
            AddFormater(UserCsvColumns.RestrCopySingleColor, booleanFormaterOnOff);
            AddFormater(UserCsvColumns.RestrCopyFullColor, booleanFormaterOnOff);
            AddFormater(UserCsvColumns.RestrFaxTX, booleanFormaterOnOff);

            AddFormater(UserCsvColumns.RestrSend, booleanFormaterOnOff);
            AddFormater(UserCsvColumns.RestrStoreInBox, booleanFormaterOnOff);
            AddFormater(UserCsvColumns.RestrStoringInMemory, booleanFormaterOnOff);

            // Each of these three map formaters is a separate instance, although all use the same
            // "Off" key. Each translates the stored English value to its localized label and back.
            var duplexFormater = new MapFormater<string>();
            duplexFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_OFF", "Off", localizer);
            duplexFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_PERMIT2SIDEDONLY", "Permit 2-sided only", localizer);
            AddFormater(UserCsvColumns.RestrDuplex, duplexFormater);

            var combineFormater = new MapFormater<string>();
            combineFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_OFF", "Off", localizer);
            combineFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_PERMIT2INONEAND4INONEONLY", "Permit 2 in 1 and 4 in 1 only", localizer);
            combineFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_PERMIT4INONEONLY", "Permit 4 in 1 only", localizer);
            AddFormater(UserCsvColumns.RestrCombine, combineFormater);

            var ecoPrintFormater = new MapFormater<string>();
            ecoPrintFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_OFF", "Off", localizer);
            ecoPrintFormater.AddValueToLocalizationMap("LBL_NETWORK-GROUPS_PERMITECOPRINTONLY", "Permit EcoPrint only", localizer);
            AddFormater(UserCsvColumns.RestrEcoPrint, ecoPrintFormater);

            AddFormater(UserCsvColumns.RestrPowerUserPaperSetting, booleanFormaterOnOff);
            AddFormater(UserCsvColumns.RestrPowerUserAddressBook, booleanFormaterOnOff);
            AddFormater(UserCsvColumns.RestrPowerUserAuthJobAccDocBox, booleanFormaterOnOff);
            AddFormater(UserCsvColumns.RestrPowerUserNetworkSetting, booleanFormaterOnOff);
            AddFormater(UserCsvColumns.RestrPowerUserBasicSetting, booleanFormaterOnOff);
            AddFormater(UserCsvColumns.RestrPowerUserAdvanceSetting, booleanFormaterOnOff);

            // Must stay last, because it fills only names that the registrations above left out as
            // unsupported.
            SetEmptyFormaterForNotSupportedProperties();
        }


        /// <summary>
        /// Create formater for localization based on bundle file
        /// </summary>
        /// <param name="availableElements">localization keys</param>
        /// <returns>Instance of MapFormater</returns>
        private MapFormater<string> CreateMappingFormaterFromList(IEnumerable<string> availableElements)
        {
            // Builds one mapping per list element, in which the element itself is the model value
            // and a derived key selects its localized label.
            MapFormater<string> mapFormater = new MapFormater<string>();
            // Matches a hyphen, parentheses, space, colon, backslash or slash. Each match becomes
            // one underscore, so adjacent matches produce several underscores.
            var regex = new Regex(@"[-\(\) : \\\/]");
            foreach (var localizedKey in availableElements)
            {
                // Example: "Use device setting" becomes "Use_device_setting", then
                // "USE_DEVICE_SETTING", giving the key
                // "OPT_DEVICE_SETTINGS_VALUE_USE_DEVICE_SETTING".
                string mapperKey = "OPT_DEVICE_SETTINGS_VALUE_" + regex.Replace(localizedKey, "_").ToUpperInvariant();
                mapFormater.AddValueToLocalizationMap(mapperKey, localizedKey, localizer);
            }
            return mapFormater;
        }

        /// <summary>
        /// Add formater to dictionary
        /// </summary>
        /// <param name="propertyName">name of property</param>
        /// <param name="formater">instance of formater</param>
        private void AddFormater(string propertyName, IColumnFormater formater)
        {
            // A column the model does not support is simply not registered here; the
            // empty-formater pass may cover it later.
            if (IsModelSupported(propertyName))
            {
                formaters.Add(propertyName, formater);
            }
        }

        private void SetEmptyFormaterForNotSupportedProperties()
        {
            // A supported property with no formater registered above stays absent from the
            // dictionary. Only unsupported ones receive emptyFormater.
            foreach (var property in properties)
            {
                if (!IsModelSupported(property.Name))
                {
                    formaters[property.Name] = emptyFormater;
                }
            }
        }

        /// <summary>
        /// Check if user model contain information about support filed
        /// </summary>
        private bool IsModelSupported(string propertyName)
        {
            // Columns without a case, including unknown names and the Rest-prefixed constants,
            // count as supported. Listed columns depend on a boolean flag, a non-null setting or a
            // non-empty option list.
            bool isSupported = false;
            switch (propertyName)
            {
                case UserCsvColumns.RestrPrintBlackAndWhite:
                    isSupported = userModel.SupportPrintBlackAndWhite;
                    break;
                case UserCsvColumns.UserLanguage:
                    // Tests UserLanguage, not the UserDefaultLanguageSetting that InitFormaters
                    // uses to decide whether to prepend "Use device setting".
                    isSupported = userModel.UserLanguage != null;
                    break;
                // No formater is registered for this column. The case only matters in the
                // empty-formater pass, where a null setting gives the column emptyFormater.
                case UserCsvColumns.UserKeyboardLanguage:
                    isSupported = userModel.UserKeyboardLanguageSetting != null;
                    break;
                case UserCsvColumns.UserDefaultOperation:
                    isSupported = userModel.UserDefaultOperation != null;
                    break;
                case UserCsvColumns.UserSendDefaultOperation:
                    isSupported = userModel.UserSendDefaultOperation != null;
                    break;
                case UserCsvColumns.DefaultAddressBook:
                    isSupported = userModel.UserDefaultAddressBook != null;
                    break;
                case UserCsvColumns.UserDefaultExternalAddressBook:
                    // Returns immediately, with the same result the default branch would give.
                    return true;                    
                case UserCsvColumns.RestrPrintFullColor:
                    isSupported = userModel.SupportPrintFullColor;
                    break;
                case UserCsvColumns.RestrCopyBlackAndWhite:
                    isSupported = userModel.SupportCopyBlackAndWhite;
                    break;
                case UserCsvColumns.RestrCopySingleColor:
                    isSupported = userModel.SupportCopySingleColor;
                    break;
                case UserCsvColumns.RestrCopyFullColor:
                    isSupported = userModel.SupportCopyFullColor;
                    break;
                case UserCsvColumns.RestrFaxTX:
                    // Both the model flag and an installed fax board are required; either one
                    // being false drops the column.
                    isSupported = userModel.SupportFaxTx && isFaxBoardInstalled;
                    break;
                case UserCsvColumns.RestrSend:
                    isSupported = userModel.SupportSend;
                    break;
                case UserCsvColumns.RestrStoreInBox:
                    isSupported = userModel.SupportStoreInBox;
                    break;
                case UserCsvColumns.RestrStoringInMemory:
                    isSupported = userModel.SupportStoringInMemory;
                    break;
                case UserCsvColumns.RestrDuplex:
                    // A null or empty option list makes the column unsupported. The same rule
                    // applies to Combine and EcoPrint below.
                    isSupported = userModel.AllSupportDuplex != null && userModel.AllSupportDuplex.Count > 0;
                    break;
                case UserCsvColumns.RestrCombine:
                    isSupported = userModel.AllSupportCombine != null && userModel.AllSupportCombine.Count > 0;
                    break;
                case UserCsvColumns.RestrEcoPrint:
                    isSupported = userModel.AllSupportEcoPrint != null && userModel.AllSupportEcoPrint.Count > 0;
                    break;
                case UserCsvColumns.RestrPowerUserPaperSetting:
                    isSupported = userModel.SupportPowerUserPaperSetting;
                    break;
                case UserCsvColumns.RestrPowerUserAddressBook:
                    isSupported = userModel.SupportPowerUserAddressBook;
                    break;
                case UserCsvColumns.RestrPowerUserAuthJobAccDocBox:
                    isSupported = userModel.SupportPowerUserAuthJobAccDocBox;
                    break;
                case UserCsvColumns.RestrPowerUserNetworkSetting:
                    isSupported = userModel.SupportPowerUserNetworkSetting;
                    break;
                case UserCsvColumns.RestrPowerUserBasicSetting:
                    isSupported = userModel.SupportPowerUserBasicSetting;
                    break;
                case UserCsvColumns.RestrPowerUserAdvanceSetting:
                    isSupported = userModel.SupportPowerUserAdvanceSetting;
                    break;
                default:
                    isSupported = true;
                    break;
            }
            return isSupported;
        }
    }

}
