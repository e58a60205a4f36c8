/*
 * Translates a detection-settings entry holding 21 sub-entries (string1 to string16 and
 * string_ocr1 to string_ocr5) into a list of UI labels, and translates such a label list back into
 * an entry. Vo2Ui reads each sub-entry's mode and adds "Keyword n" for the sixteen numbered ones,
 * or "Character n" for the five OCR ones, when that mode's text equals "ON". Ui2Vo builds a fresh
 * entry in which each named sub-entry's mode is set to ON_OFF_TYPE.ON. The label strings are
 * written out separately in both methods, so changing one label means editing both places to keep
 * a round trip matching. Neither method keeps state between calls.
 */
using System.Collections;
using System.Xml;
using VELRITIX.AccessDevice.DeviceController.Convertors;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement;
using deviceSettings = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using OBROVIK.Utility.Common.Log;
using Microsoft.Extensions.Logging;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    internal class ConfidentialDocHFCharacterConvertor : IPropertyConvertor
    {
        private static readonly ILogger<ConfidentialDocHFCharacterConvertor> Logger = OBROVIK.Utility.Common.Log.Logger.Create<ConfidentialDocHFCharacterConvertor>();
        public const string ON = "On";
        public const string OFF = "Off";

        /// <summary>
        /// Nothing is read from the conversion table or the property because the mapping is fixed
        /// in code, so neither conversion depends on Initialize having run.
        /// </summary>
        public void Initialize(List<XmlNode> conversionTable, KmwsProperty property)
        {
        }

        /// <summary>
        /// Returns an ArrayList of the enabled labels in a fixed order: Keyword 1 to 16, then
        /// Character 1 to 5. A null value gives an empty list rather than null.
        /// </summary>
        public object Vo2Ui(object value)
        {
            ArrayList valueList = new ArrayList();

            if (value != null)
            {
                // The direct cast means a value of any other type throws InvalidCastException out
                // of the method instead of producing an empty list.
                deviceSettings.DETECT_CHARACTER_KIND_ENTRY keyword_info = (deviceSettings.DETECT_CHARACTER_KIND_ENTRY)value;
                // The null-conditional chain yields null when the entry or the sub-entry is
                // missing, and null never equals "ON", so an absent sub-entry counts as not
                // enabled. The test relies on the mode's string form being exactly ON, which is
                // how an enum member named ON (the one assigned in Ui2Vo) prints.
                string keyword_mode1 = keyword_info?.string1?.mode.ToString();
                string keyword_mode2 = keyword_info?.string2?.mode.ToString();
                string keyword_mode3 = keyword_info?.string3?.mode.ToString();
                string keyword_mode4 = keyword_info?.string4?.mode.ToString();
                string keyword_mode5 = keyword_info?.string5?.mode.ToString();
                string keyword_mode6 = keyword_info?.string6?.mode.ToString();
                string keyword_mode7 = keyword_info?.string7?.mode.ToString();
                string keyword_mode8 = keyword_info?.string8?.mode.ToString();
                string keyword_mode9 = keyword_info?.string9?.mode.ToString();
                string keyword_mode10 = keyword_info?.string10?.mode.ToString();
                string keyword_mode11 = keyword_info?.string11?.mode.ToString();
                string keyword_mode12 = keyword_info?.string12?.mode.ToString();
                string keyword_mode13 = keyword_info?.string13?.mode.ToString();
                string keyword_mode14 = keyword_info?.string14?.mode.ToString();
                string keyword_mode15 = keyword_info?.string15?.mode.ToString();
                string keyword_mode16 = keyword_info?.string16?.mode.ToString();
                // The five OCR sub-entries are read the same way but map to the "Character n"
                // labels instead of continuing the keyword numbering.
                string keyword_modeocr1 = keyword_info?.string_ocr1?.mode.ToString();
                string keyword_modeocr2 = keyword_info?.string_ocr2?.mode.ToString();
                string keyword_modeocr3 = keyword_info?.string_ocr3?.mode.ToString();
                string keyword_modeocr4 = keyword_info?.string_ocr4?.mode.ToString();
                string keyword_modeocr5 = keyword_info?.string_ocr5?.mode.ToString();

                // ON.ToUpper() turns "On" into "ON" on every test, and string equality is ordinal
                // and case-sensitive, so a mode printing as "On" would not count. Example: an
                // entry whose string3 and string_ocr2 modes are ON, and no others, yields
                // ["Keyword 3", "Character 2"].
                if (keyword_mode1 == ON.ToUpper())
                {
                    valueList.Add("Keyword 1");
                }
                if (keyword_mode2 == ON.ToUpper())
                {
                    valueList.Add("Keyword 2");
                }
                if (keyword_mode3 == ON.ToUpper())
                {
                    valueList.Add("Keyword 3");
                }
                if (keyword_mode4 == ON.ToUpper())
                {
                    valueList.Add("Keyword 4");
                }
                if (keyword_mode5 == ON.ToUpper())
                {
                    valueList.Add("Keyword 5");
                }
                if (keyword_mode6 == ON.ToUpper())
                {
                    valueList.Add("Keyword 6");
                }
                if (keyword_mode7 == ON.ToUpper())
                {
                    valueList.Add("Keyword 7");
                }
                if (keyword_mode8 == ON.ToUpper())
                {
                    valueList.Add("Keyword 8");
                }
                if (keyword_mode9 == ON.ToUpper())
                {
                    valueList.Add("Keyword 9");
                }
                if (keyword_mode10 == ON.ToUpper())
                {
                    valueList.Add("Keyword 10");
                }
                if (keyword_mode11 == ON.ToUpper())
                {
                    valueList.Add("Keyword 11");
                }
                if (keyword_mode12 == ON.ToUpper())
                {
                    valueList.Add("Keyword 12");
                }
                if (keyword_mode13 == ON.ToUpper())
                {
                    valueList.Add("Keyword 13");
                }
                if (keyword_mode14 == ON.ToUpper())
                {
                    valueList.Add("Keyword 14");
                }
                if (keyword_mode15 == ON.ToUpper())
                {
                    valueList.Add("Keyword 15");
                }
                if (keyword_mode16 == ON.ToUpper())
                {
                    valueList.Add("Keyword 16");
                }
                // Character labels are appended only after all sixteen keyword checks, so in the
                // result they always follow any Keyword labels.
                if (keyword_modeocr1 == ON.ToUpper())
                {
                    valueList.Add("Character 1");
                }
                if (keyword_modeocr2 == ON.ToUpper())
                {
                    valueList.Add("Character 2");
                }
                if (keyword_modeocr3 == ON.ToUpper())
                {
                    valueList.Add("Character 3");
                }
                if (keyword_modeocr4 == ON.ToUpper())
                {
                    valueList.Add("Character 4");
                }
                if (keyword_modeocr5 == ON.ToUpper())
                {
                    valueList.Add("Character 5");
                }
            }
            // Callers get an empty list both for a null input and for an entry with no mode at ON,
            // and cannot tell the two apart.
            return valueList;
        }

        /// <summary>
        /// Any input that is not IEnumerable, including null, yields null. An enumerable yields a
        /// new entry whose listed sub-entries are ON and whose others keep their default mode
        /// value.
        /// </summary>
        public object Ui2Vo(object value)
        {
            // All 21 sub-entries are allocated before the input is checked, so each is non-null in
            // the result and the switch can set mode without null checks. When the input turns out
            // not to be enumerable, this object is discarded.
            deviceSettings.DETECT_CHARACTER_KIND_ENTRY keyword_info = new deviceSettings.DETECT_CHARACTER_KIND_ENTRY();
            // Only ON is ever assigned, so a slot ends up not enabled only by being left out of
            // the label list.
            deviceSettings.ON_OFF_TYPE OnOffMode = deviceSettings.ON_OFF_TYPE.ON;

            keyword_info.string1 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string2 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string3 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string4 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string5 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string6 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string7 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string8 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string9 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string10 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string11 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string12 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string13 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string14 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string15 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string16 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string_ocr1 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string_ocr2 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string_ocr3 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string_ocr4 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();
            keyword_info.string_ocr5 = new deviceSettings.DETECT_CHARACTER_SETTING_ENTRY();

            IEnumerable localitemvalues = value as IEnumerable;

            if (localitemvalues == null)
            {
                return null;
            }

            // The foreach casts each element to string, so a non-string element throws
            // InvalidCastException. A single string passed as the whole value is itself
            // enumerable, and its char elements would fail this cast too.
            foreach (string localitemvalue in localitemvalues)
            {
                // Labels must match exactly, case included. Unknown labels fall through and are
                // ignored, and a repeated label just sets the same mode again. Example: ["Keyword
                // 3", "Character 2", "keyword 4"] turns on string3 and string_ocr2 but leaves
                // string4 at its default because of the lower-case k.
                switch (localitemvalue)
                {
                    case "Keyword 1":
                        keyword_info.string1.mode = OnOffMode;
                        break;
                    case "Keyword 2":
                        keyword_info.string2.mode = OnOffMode;
                        break;
                    case "Keyword 3":
                        keyword_info.string3.mode = OnOffMode;
                        break;
                    case "Keyword 4":
                        keyword_info.string4.mode = OnOffMode;
                        break;
                    case "Keyword 5":
                        keyword_info.string5.mode = OnOffMode;
                        break;
                    case "Keyword 6":
                        keyword_info.string6.mode = OnOffMode;
                        break;
                    case "Keyword 7":
                        keyword_info.string7.mode = OnOffMode;
                        break;
                    case "Keyword 8":
                        keyword_info.string8.mode = OnOffMode;
                        break;
                    case "Keyword 9":
                        keyword_info.string9.mode = OnOffMode;
                        break;
                    case "Keyword 10":
                        keyword_info.string10.mode = OnOffMode;
                        break;
                    case "Keyword 11":
                        keyword_info.string11.mode = OnOffMode;
                        break;
                    case "Keyword 12":
                        keyword_info.string12.mode = OnOffMode;
                        break;
                    case "Keyword 13":
                        keyword_info.string13.mode = OnOffMode;
                        break;
                    case "Keyword 14":
                        keyword_info.string14.mode = OnOffMode;
                        break;
                    case "Keyword 15":
                        keyword_info.string15.mode = OnOffMode;
                        break;
                    case "Keyword 16":
                        keyword_info.string16.mode = OnOffMode;
                        break;
                    case "Character 1":
                        keyword_info.string_ocr1.mode = OnOffMode;
                        break;
                    case "Character 2":
                        keyword_info.string_ocr2.mode = OnOffMode;
                        break;
                    case "Character 3":
                        keyword_info.string_ocr3.mode = OnOffMode;
                        break;
                    case "Character 4":
                        keyword_info.string_ocr4.mode = OnOffMode;
                        break;
                    case "Character 5":
                        keyword_info.string_ocr5.mode = OnOffMode;
                        break;
                }
            }
            return keyword_info;
        }
    }
}
