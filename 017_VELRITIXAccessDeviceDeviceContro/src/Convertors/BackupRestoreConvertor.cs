/*
 * Converts the device's backup and restore settings between their SOAP DeviceSettings values and
 * the strings and string lists the UI shows. Initialize must run first, because both conversions
 * read the Id of the stored property to choose a branch, and a null property makes that Id read
 * throw. There are four branches. Id 60634 converts the selection method. Id 60635 converts the
 * set of target data flags. Id 60643 converts the backup mode. Id 60644 converts the weekday. Any
 * other Id yields null in both directions.
 */
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using DeviceSettings = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// One instance serves one property, so the same convertor class gives different results
    /// depending on which property Initialize handed it.
    /// </summary>
    internal class BackupRestoreConvertor : IPropertyConvertor
    {
        private static readonly ILogger<BackupRestoreConvertor> _logger = Logger.Create<BackupRestoreConvertor>();

        /// <summary>
        /// Set only by Initialize. Its Id is the sole input that selects a branch in Vo2Ui and
        /// Ui2Vo.
        /// </summary>
        private KmwsDeviceController.KmwsProperty _torlelinProperty;

        private readonly Dictionary<string, string>
            _convertorVoritualValueToUiValueDictionary = new Dictionary<string, string>();

        private readonly Dictionary<string, string>
            _convertorUiValueToVoritualValueDictionary = new Dictionary<string, string>();

        /// <summary>
        /// The XML node list is ignored. Only the property is kept, for its Id.
        /// </summary>
        public void Initialize(List<XmlNode> node, KmwsDeviceController.KmwsProperty p)
        {
            _torlelinProperty = p;
        }

        /// <summary>
        /// The Id checks are separate ifs, but a property has one Id, so at most one branch runs. A
        /// null value, or an Id outside the four, returns null.
        /// </summary>
        public object Vo2Ui(object value)
        {
            object returnVal = null;
            if (_torlelinProperty.Id == 60634)
            {
                if (value != null)
                {
                    // The value must be a boxed BACKUP_SELECTION_METHOD_TYPE, or the cast throws.
                    // A member other than ALL or CUSTOM leaves the result null.
                    switch (
                        (DeviceSettings.BACKUP_SELECTION_METHOD_TYPE)value)
                    {
                        case DeviceSettings.BACKUP_SELECTION_METHOD_TYPE.ALL:
                            returnVal = "All";
                            break;

                        case DeviceSettings.BACKUP_SELECTION_METHOD_TYPE.CUSTOM:
                            returnVal = "Custom";
                            break;
                    }
                }
            }

            if (_torlelinProperty.Id == 60635)
            {
                // Labels are added in the fixed order of the checks below, one per flag that is
                // ON. For example, device ON and other_doc ON give ["Device settings", "Other
                // documents"].
                var selectedItems = new ArrayList();
                if (value != null)
                {
                    // The value must be a BACKUP_TARGET_DATA_ENTRY. A flag that is OFF, or in any
                    // other state, adds no label.
                    var selections = (DeviceSettings.BACKUP_TARGET_DATA_ENTRY)value;
                    if (selections.device == DeviceSettings.ON_OFF_TYPE.ON)
                    {
                        selectedItems.Add("Device settings");
                    }

                    if (selections.network == DeviceSettings.ON_OFF_TYPE.ON)
                    {
                        selectedItems.Add("Network settings");
                    }

                    if (selections.user_information_and_box == DeviceSettings.ON_OFF_TYPE.ON)
                    {
                        selectedItems.Add("User information and box");
                    }

                    if (selections.custom_box_doc == DeviceSettings.ON_OFF_TYPE.ON)
                    {
                        selectedItems.Add("Custom box documents");
                    }

                    if (selections.fax_box_doc == DeviceSettings.ON_OFF_TYPE.ON)
                    {
                        selectedItems.Add("FAX box/FAX forwarding settings documents");
                    }

                    if (selections.device_addr_book == DeviceSettings.ON_OFF_TYPE.ON)
                    {
                        selectedItems.Add("Device address book");
                    }

                    if (selections.fax_rx_data == DeviceSettings.ON_OFF_TYPE.ON)
                    {
                        selectedItems.Add("FAX memory RX box documents");
                    }

                    if (selections.media_catalog == DeviceSettings.ON_OFF_TYPE.ON)
                    {
                        selectedItems.Add("Media catalog");
                    }

                    if (selections.job_account_and_user_auth == DeviceSettings.ON_OFF_TYPE.ON)
                    {
                        selectedItems.Add("Job accounting/User authentication settings");
                    }

                    if (selections.other_doc == DeviceSettings.ON_OFF_TYPE.ON)
                    {
                        selectedItems.Add("Other documents");
                    }

                    // When every flag is off, an empty list is returned rather than null, so the
                    // UI sees "nothing selected".
                    returnVal = selectedItems;
                }
            }

            if (_torlelinProperty.Id == 60643)
            {
                if (value != null)
                {
                    // A mode outside NONE, DAY and WEEK yields an empty string, not null.
                    var response = (DeviceSettings.BACKUP_MODE_TYPE)value;
                    var responseUI = "";
                    switch (response)
                    {
                        case DeviceSettings.BACKUP_MODE_TYPE.NONE:
                            responseUI = "None";
                            break;

                        case DeviceSettings.BACKUP_MODE_TYPE.DAY:
                            responseUI = "Daily";
                            break;

                        case DeviceSettings.BACKUP_MODE_TYPE.WEEK:
                            responseUI = "Weekly";
                            break;
                    }

                    returnVal = responseUI;
                }
            }

            if (_torlelinProperty.Id == 60644)
            {
                if (value != null)
                {
                    // Any weekday without a case below yields an empty string.
                    var response = (DeviceSettings.WEEK_TYPE)value;
                    var responseUI = "";
                    switch (response)
                    {
                        case DeviceSettings.WEEK_TYPE.SATURDAY:
                            responseUI = "Saturday";
                            break;

                        case DeviceSettings.WEEK_TYPE.SUNDAY:
                            responseUI = "Sunday";
                            break;

                        case DeviceSettings.WEEK_TYPE.MONDAY:
                            responseUI = "Monday";
                            break;

                        case DeviceSettings.WEEK_TYPE.TUESDAY:
                            responseUI = "Tuesday";
                            break;

                        case DeviceSettings.WEEK_TYPE.WEDNESDAY:
                            responseUI = "Wednesday";
                            break;

                        case DeviceSettings.WEEK_TYPE.THURSDAY:
                            responseUI = "Thursday";
                            break;

                        case DeviceSettings.WEEK_TYPE.FRIDAY:
                            responseUI = "Friday";
                            break;
                    }

                    returnVal = responseUI;
                }
            }

            // Only the one branch matching the Id can have set this, so the result is that
            // branch's value or null.
            return returnVal;
        }

        /// <summary>
        ///     Converts the UI value of the property back to the Vo property value.
        /// </summary>
        /// <param name="value">The UI value of the property.</param>
        /// <returns>The Vo value of the property.</returns>
        public object Ui2Vo(object value)
        {
            // These two objects are built on every call, whatever the Id. The selection entry is
            // only scratch space to produce the enum value for 60634.
            object returnVal = null;
            var targetDataSettingEntry = new DeviceSettings.TARGET_DATA_SETTING_ENTRY();
            var newTargetDataOutput = new DeviceSettings.BACKUP_TARGET_DATA_ENTRY();
            if (_torlelinProperty.Id == 60634)
            {
                if (value != null)
                {
                    // Matching uses ToString and is exact and case-sensitive. Any other string
                    // returns null.
                    var Ui2Vo = value.ToString();
                    switch (Ui2Vo)
                    {
                        case "All":
                            targetDataSettingEntry.selection_method = DeviceSettings.BACKUP_SELECTION_METHOD_TYPE.ALL;
                            targetDataSettingEntry.selection_methodSpecified = true;
                            // Only the enum value leaves the method. The Specified flag set on the
                            // scratch entry is dropped with it.
                            returnVal = targetDataSettingEntry.selection_method;
                            break;

                        case "Custom":
                            targetDataSettingEntry.selection_method = DeviceSettings.BACKUP_SELECTION_METHOD_TYPE.CUSTOM;
                            targetDataSettingEntry.selection_methodSpecified = true;
                            returnVal = targetDataSettingEntry.selection_method;
                            break;
                    }
                }
            }

            if (_torlelinProperty.Id == 60635)
            {
                // Every label starts OFF, so labels absent from the UI list are sent to the device
                // as explicit OFF values rather than left unspecified.
                var newList = new Dictionary<string, DeviceSettings.ON_OFF_TYPE>
                {
                    { "Device settings", DeviceSettings.ON_OFF_TYPE.OFF },
                    { "Network settings", DeviceSettings.ON_OFF_TYPE.OFF },
                    { "User information and box", DeviceSettings.ON_OFF_TYPE.OFF },
                    { "Custom box documents", DeviceSettings.ON_OFF_TYPE.OFF },
                    { "FAX box/FAX forwarding settings documents", DeviceSettings.ON_OFF_TYPE.OFF },
                    { "Device address book", DeviceSettings.ON_OFF_TYPE.OFF },
                    { "FAX memory RX box documents", DeviceSettings.ON_OFF_TYPE.OFF },
                    { "Media catalog", DeviceSettings.ON_OFF_TYPE.OFF },
                    { "Job accounting/User authentication settings", DeviceSettings.ON_OFF_TYPE.OFF },
                    { "Other documents", DeviceSettings.ON_OFF_TYPE.OFF }
                };

                // A null value skips both loops, so the returned entry has no flags or Specified
                // markers set.
                if (value != null)
                {
                    var propertyName = "";
                    var propertyNameSpecified = "";

                    // The UI value may be any list of strings, such as a List<string> or the
                    // ArrayList Vo2Ui returns.
                    var list = (IEnumerable)value;

                    // Each element must be a string, or the foreach cast throws. Unknown labels
                    // are ignored, and a repeated label simply sets ON again.
                    foreach (string l in list)
                    {
                        switch (l)
                        {
                            case "Device settings":
                                newList["Device settings"] = DeviceSettings.ON_OFF_TYPE.ON;
                                break;
                            case "Network settings":
                                newList["Network settings"] = DeviceSettings.ON_OFF_TYPE.ON;
                                break;
                            case "User information and box":
                                newList["User information and box"] = DeviceSettings.ON_OFF_TYPE.ON;
                                break;
                            case "Custom box documents":
                                newList["Custom box documents"] = DeviceSettings.ON_OFF_TYPE.ON;
                                break;
                            case "FAX box/FAX forwarding settings documents":
                                newList["FAX box/FAX forwarding settings documents"] = DeviceSettings.ON_OFF_TYPE.ON;
                                break;
                            case "Device address book":
                                newList["Device address book"] = DeviceSettings.ON_OFF_TYPE.ON;
                                break;
                            case "FAX memory RX box documents":
                                newList["FAX memory RX box documents"] = DeviceSettings.ON_OFF_TYPE.ON;
                                break;
                            case "Media catalog":
                                newList["Media catalog"] = DeviceSettings.ON_OFF_TYPE.ON;
                                break;
                            case "Job accounting/User authentication settings":
                                newList["Job accounting/User authentication settings"] = DeviceSettings.ON_OFF_TYPE.ON;
                                break;
                            case "Other documents":
                                newList["Other documents"] = DeviceSettings.ON_OFF_TYPE.ON;
                                break;
                        }
                    }

                    // Every one of the ten labels maps to a property name and its paired
                    // "Specified" property on BACKUP_TARGET_DATA_ENTRY, which are then written by
                    // reflection. For example, ["Network settings"] gives network ON with
                    // networkSpecified true, and every other flag OFF with its Specified also
                    // true.
                    foreach (var item in newList)
                    {
                        var i = item.Key;
                        switch (i)
                        {
                            case "Device settings":
                                propertyNameSpecified = "deviceSpecified";
                                propertyName = "device";
                                break;
                            case "Network settings":
                                propertyNameSpecified = "networkSpecified";
                                propertyName = "network";
                                break;
                            case "User information and box":
                                propertyNameSpecified = "user_information_and_boxSpecified";
                                propertyName = "user_information_and_box";
                                break;
                            case "Custom box documents":
                                propertyNameSpecified = "custom_box_docSpecified";
                                propertyName = "custom_box_doc";
                                break;
                            case "FAX box/FAX forwarding settings documents":
                                propertyNameSpecified = "fax_box_docSpecified";
                                propertyName = "fax_box_doc";
                                break;
                            case "Device address book":
                                propertyNameSpecified = "device_addr_bookSpecified";
                                propertyName = "device_addr_book";
                                break;
                            case "FAX memory RX box documents":
                                propertyNameSpecified = "fax_rx_dataSpecified";
                                propertyName = "fax_rx_data";
                                break;
                            case "Media catalog":
                                propertyNameSpecified = "media_catalogSpecified";
                                propertyName = "media_catalog";
                                break;
                            case "Job accounting/User authentication settings":
                                propertyNameSpecified = "job_account_and_user_authSpecified";
                                propertyName = "job_account_and_user_auth";
                                break;
                            case "Other documents":
                                propertyNameSpecified = "other_docSpecified";
                                propertyName = "other_doc";
                                break;
                        }

                        // GetProperty returns null when no public property has that name. The null
                        // check below then skips that label instead of throwing.
                        var propertyField = newTargetDataOutput.GetType().GetTypeInfo().GetProperty(propertyName);
                        var propertyFieldSpecified =
                            newTargetDataOutput.GetType().GetTypeInfo().GetProperty(propertyNameSpecified);
                        if (propertyField != null && propertyFieldSpecified != null)
                            try
                            {
                                // The flag is written first, then its Specified marker is set true
                                // so the serializer includes the value.
                                propertyField.SetValue(newTargetDataOutput, item.Value);
                                propertyFieldSpecified.SetValue(newTargetDataOutput, true);
                            }
                            catch
                            {
                            }
                    }
                }

                // The entry is returned even for a null input, in which case it carries no set
                // fields.
                returnVal = newTargetDataOutput;
            }

            if (_torlelinProperty.Id == 60643)
            {
                // Built before the null check, but for a null value nothing from it is returned,
                // and the result stays null.
                var output = new DeviceSettings.AUTO_BACKUP_SETTING_ENTRY();
                if (value != null)
                {
                    // Only "Off", "Daily" and "Weekly" are matched. Any other string leaves
                    // backup_mode as the new entry holds it, and that value is returned.
                    var Ui2Vo = value.ToString();
                    switch (Ui2Vo)
                    {
                        case "Off":
                            output.backup_mode = DeviceSettings.BACKUP_MODE_TYPE.NONE;
                            output.backup_modeSpecified = true;
                            break;

                        case "Daily":
                            output.backup_mode = DeviceSettings.BACKUP_MODE_TYPE.DAY;
                            output.backup_modeSpecified = true;
                            break;

                        case "Weekly":
                            output.backup_mode = DeviceSettings.BACKUP_MODE_TYPE.WEEK;
                            output.backup_modeSpecified = true;
                            break;
                    }

                    // Only the mode enum is returned. The Specified flag stays on the discarded
                    // entry.
                    returnVal = output.backup_mode;
                }
            }

            if (_torlelinProperty.Id == 60644)
            {
                if (value != null)
                {
                    var output = new DeviceSettings.AUTO_BACKUP_SETTING_ENTRY();
                    // Exact, case-sensitive day names are matched. Any other string leaves
                    // backup_mode_weekly as the new entry holds it, and that value is returned.
                    var Ui2Vo = value.ToString();
                    switch (Ui2Vo)
                    {
                        case "Saturday":
                            output.backup_mode_weekly = DeviceSettings.WEEK_TYPE.SATURDAY;
                            output.backup_mode_weeklySpecified = true;
                            break;

                        case "Sunday":
                            output.backup_mode_weekly = DeviceSettings.WEEK_TYPE.SUNDAY;
                            output.backup_mode_weeklySpecified = true;
                            break;

                        case "Monday":
                            output.backup_mode_weekly = DeviceSettings.WEEK_TYPE.MONDAY;
                            output.backup_mode_weeklySpecified = true;
                            break;

                        case "Tuesday":
                            output.backup_mode_weekly = DeviceSettings.WEEK_TYPE.TUESDAY;
                            output.backup_mode_weeklySpecified = true;
                            break;

                        case "Wednesday":
                            output.backup_mode_weekly = DeviceSettings.WEEK_TYPE.WEDNESDAY;
                            output.backup_mode_weeklySpecified = true;
                            break;

                        case "Thursday":
                            output.backup_mode_weekly = DeviceSettings.WEEK_TYPE.THURSDAY;
                            output.backup_mode_weeklySpecified = true;
                            break;

                        case "Friday":
                            output.backup_mode_weekly = DeviceSettings.WEEK_TYPE.FRIDAY;
                            output.backup_mode_weeklySpecified = true;
                            break;
                    }

                    // As with the mode branch, only the enum goes back to the caller, not the
                    // entry or its Specified flag.
                    returnVal = output.backup_mode_weekly;
                }
            }

            // Null when the Id matched none of the four branches, or when a null value reached a
            // branch that needs one.
            return returnVal;
        }
    }
}
