/*
 * Converts custom paper size settings between the device's SOAP entries and a UI setting object
 * that holds an enabled list and a size list. Initialize keeps the property, and its Id picks the
 * entry type in both directions: PAPER_HANDLING_SETTING_ENTRY for print paper, or
 * SCAN_ORIGINAL_SETTING_ENTRY for scan originals. Initialize must run before Vo2Ui or Ui2Vo,
 * because both read that Id. The static Compare checks two UI settings entry by entry.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using Types = VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Converter for multi enabled and CustomSizeANYList
    /// </summary>
    internal class CustomPaperOriginalConvertor : IPropertyConvertor
    {
        /// <summary>
        /// Logger
        /// </summary>
        private static readonly ILogger<CustomPaperOriginalConvertor> Log = Logger.Create<CustomPaperOriginalConvertor>();

        /// <summary>
        /// Set only by Initialize and read by both conversions; until it is set, reading its Id
        /// throws inside their try blocks, so they log the error and return null.
        /// </summary>
        private KmwsProperty _prop;

        /// <summary>
        /// Initializes the convertor
        /// </summary>
        /// <param name="valueMap">The value map</param>
        /// <param name="prop">The property being loaded</param>
        public void Initialize(List<XmlNode> valueMap, KmwsProperty prop)
        {
            // The value map is ignored, because this convertor has no string mapping and needs
            // only the property Id.
            _prop = prop;

            return;
        }

        /// <summary>
        /// Convert the VO object into a native UI object
        /// </summary>
        /// <param name="obj">The VO object</param>
        /// <returns>The UI object</returns>
        public object Vo2Ui(object obj)
        {
            try
            {
                // For an Id matching neither case, the switch does nothing and this setting is
                // returned without either list assigned here.
                var CustomPaperOriginalSetting = new Types.CustomPaperOriginalSetting();
                switch (_prop.Id)
                {
                    case KmSoapProperty.AllCustomMediaSize: //Print Paper   
                        // A VO of the wrong entry type yields null, not an empty setting.
                        PAPER_HANDLING_SETTING_ENTRY setting = obj as PAPER_HANDLING_SETTING_ENTRY;
                        if (setting == null)
                        {
                            return null;
                        }
                        // Each array is copied only when present, so a missing array leaves that
                        // list as the new setting created it.
                        if (setting.all_custom_media_size_enable != null)
                            CustomPaperOriginalSetting.enabledList = setting.all_custom_media_size_enable.ToList();
                        if (setting.all_custom_media_information != null)
                            CustomPaperOriginalSetting.sizeList = setting.all_custom_media_information.ToList();
                        break;
                    case KmSoapProperty.ScanOriginalCustomSize: //Original Paper
                        SCAN_ORIGINAL_SETTING_ENTRY customSetting = obj as SCAN_ORIGINAL_SETTING_ENTRY;
                        if (customSetting == null)
                        {
                            return null;
                        }
                        if (customSetting.scan_original_custom_size_enable != null)
                            CustomPaperOriginalSetting.enabledList = customSetting.scan_original_custom_size_enable.ToList();
                        if (customSetting.scan_original_custom_size != null)
                            CustomPaperOriginalSetting.sizeList = customSetting.scan_original_custom_size.ToList();
                        break;
                }
                return CustomPaperOriginalSetting;

            }
            catch (Exception ex)
            {
                // Any failure, including an uninitialized property, is only logged, and the method
                // falls through to return null.
                Log.LogError($"CustomPaperSizeConvertor. Vo2Ui(). Exception: {ex}");
            }
            return null;
        }

        /// <summary>
        /// Convert the native UI object into a VO object
        /// </summary>
        /// <param name="obj">The UI object</param>
        /// <returns>The VO object</returns>
        public object Ui2Vo(object obj)
        {
            try
            {
                Types.CustomPaperOriginalSetting customPaperOriginalSetting = obj as Types.CustomPaperOriginalSetting;
                // Checked before the switch, so a wrong UI type returns null even when the Id
                // would not match.
                if (customPaperOriginalSetting == null)
                {
                    return null;
                }
                // An Id matching neither case leaves the switch without returning and reaches the
                // final null.
                switch (_prop.Id)
                {
                    case KmSoapProperty.AllCustomMediaSize: //Print Paper
                        PAPER_HANDLING_SETTING_ENTRY settings = new PAPER_HANDLING_SETTING_ENTRY();
                        // A null list becomes a null array through the null-conditional chain, so
                        // the entry's field is left unset.
                        settings.all_custom_media_size_enable = customPaperOriginalSetting?.enabledList?.ToArray();
                        settings.all_custom_media_information = customPaperOriginalSetting?.sizeList?.ToArray();
                        return settings;

                    case KmSoapProperty.ScanOriginalCustomSize: //Original Paper
                        SCAN_ORIGINAL_SETTING_ENTRY customSettings = new SCAN_ORIGINAL_SETTING_ENTRY();
                        customSettings.scan_original_custom_size_enable = customPaperOriginalSetting?.enabledList?.ToArray();
                        customSettings.scan_original_custom_size = customPaperOriginalSetting?.sizeList?.ToArray();
                        return customSettings;
                }

            }
            catch (Exception ex)
            {
                Log.LogError($"CustomPaperSizeConvertor. Ui2Vo(). Exception: {ex}");
            }

            return null;
        }

        /// <summary>
        /// Compares if 2 CustomPaperOriginalSettings are equal
        /// </summary>
        /// <param name="prop1">The first object</param>
        /// <param name="prop2">The second object</param>
        /// <returns>True if the 2 objects are equal, false otherwise</returns>
        public static bool Compare(object prop1, object prop2)
        {
            // Two nulls count as equal, while exactly one null counts as different.
            if (prop1 == null && prop2 == null)
            {
                return true;
            }

            if (prop1 == null || prop2 == null)
            {
                return false;
            }

            // Any argument that is not a CustomPaperOriginalSetting makes the result false.
            var customPaperPropVAl = prop1 as Types.CustomPaperOriginalSetting;
            if (customPaperPropVAl != null)
            {
                var customPaperListBoxVal = prop2 as Types.CustomPaperOriginalSetting;
                if (customPaperListBoxVal != null)
                {
                    // With ?. a null list counts as null, not zero. So a null list against an
                    // empty one (null versus 0) counts as different, as do lists of different
                    // length.
                    if (customPaperPropVAl.enabledList?.Count() != customPaperListBoxVal.enabledList?.Count() ||
                        customPaperPropVAl.sizeList?.Count() != customPaperListBoxVal.sizeList?.Count())
                        return false;
                    bool isEqualValue = true;
                    int i = 0;
                    // The loops walk the second object's lists and index into the first one by
                    // position. Lists that differ in presence or length are already reported as
                    // different.
                    if (customPaperListBoxVal.enabledList != null)
                    foreach (var enabledVal in customPaperListBoxVal.enabledList)
                    {
                        // After the first mismatch the && short-circuits, so Equals is not called
                        // on later entries.
                        isEqualValue = isEqualValue && enabledVal.Equals(customPaperPropVAl.enabledList[i++]);
                    }
                    i = 0;
                    if (customPaperListBoxVal.sizeList != null)
                    foreach (var sizeVal in customPaperListBoxVal.sizeList)
                    {
                        // Width and height are compared only when the second object marks them
                        // specified. For example, widths 100 and 200 still count as equal if the
                        // second entry's widthSpecified is false.
                        if (sizeVal.widthSpecified)
                            isEqualValue = isEqualValue && sizeVal.width == customPaperPropVAl.sizeList[i].width;
                        if (sizeVal.heightSpecified)
                            isEqualValue = isEqualValue && sizeVal.height == customPaperPropVAl.sizeList[i].height;
                        // The index advances once per size entry, whichever dimensions were
                        // compared, so the entries stay paired by position.
                        i++;
                    }
                    return isEqualValue;
                }
            }
            return false;
        }
    }
}
