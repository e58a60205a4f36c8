/*
 * Converts a device's character-detection setting, made of sixteen keyword slots and five
 * registered-image slots that each carry an on/off mode, to and from a list of UI labels. Vo2Ui
 * reads each slot and adds a label such as "Keyword 3" or "Registered image 2" for every slot
 * whose mode is ON, giving the list of checked items. Ui2Vo does the reverse: it builds a new
 * entry with all twenty-one slots present and sets ON only for the labels it receives. The label
 * text is the only link between the two directions, so both must use the same strings. No state is
 * kept between calls.
 */
using System.Collections;
using System.Collections.Generic;
using Microsoft.Extensions.Logging;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using XmlNode = System.Xml.XmlNode;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    /// <summary>
    /// Holds no fields besides the static logger, so one instance can be reused across properties.
    /// </summary>
    internal class ConfidentialDocCharacterConvertor : IPropertyConvertor
    {
        private static readonly ILogger<ConfidentialDocCharacterConvertor> Logger = OBROVIK.Utility.Common.Log.Logger.Create<ConfidentialDocCharacterConvertor>();

        public const string STR_ON = "On";
        public const string STR_OFF = "Off";

        /// <summary>
        /// Nothing to prepare; the nodes and property are ignored, and the conversions do not
        /// depend on them.
        /// </summary>
        public void Initialize(List<XmlNode> nodes, KmwsDeviceController.KmwsProperty property)
        {
        }

        /// <summary>
        /// Example: an entry whose string2 and string_ai1 modes are ON and all others OFF gives
        /// ["Keyword 2", "Registered image 1"].
        /// </summary>
        public object Vo2Ui(object key)
        {
            // An ArrayList is returned even for null input, so callers get an empty list rather
            // than null.
            ArrayList retVal = new ArrayList();
            if (key != null)
            {
                // A non-null key of any other type throws InvalidCastException here.
                DETECT_CHARACTER_KIND_ENTRY detectCharacterKindEntry =
                    (DETECT_CHARACTER_KIND_ENTRY)key;
                // The null-conditional chain gives null for a missing slot, so a slot the device
                // did not send counts as not selected instead of throwing. Comparing the enum's
                // name text to "ON" selects only that member.
                string keyword1Mode = detectCharacterKindEntry?.string1?.mode.ToString();
                string keyword2Mode = detectCharacterKindEntry?.string2?.mode.ToString();
                string keyword3Mode = detectCharacterKindEntry?.string3?.mode.ToString();
                string keyword4Mode = detectCharacterKindEntry?.string4?.mode.ToString();
                string keyword5Mode = detectCharacterKindEntry?.string5?.mode.ToString();
                string keyword6Mode = detectCharacterKindEntry?.string6?.mode.ToString();
                string keyword7Mode = detectCharacterKindEntry?.string7?.mode.ToString();
                string keyword8Mode = detectCharacterKindEntry?.string8?.mode.ToString();
                string keyword9Mode = detectCharacterKindEntry?.string9?.mode.ToString();
                string keyword10Mode = detectCharacterKindEntry?.string10?.mode.ToString();
                string keyword11Mode = detectCharacterKindEntry?.string11?.mode.ToString();
                string keyword12Mode = detectCharacterKindEntry?.string12?.mode.ToString();
                string keyword13Mode = detectCharacterKindEntry?.string13?.mode.ToString();
                string keyword14Mode = detectCharacterKindEntry?.string14?.mode.ToString();
                string keyword15Mode = detectCharacterKindEntry?.string15?.mode.ToString();
                string keyword16Mode = detectCharacterKindEntry?.string16?.mode.ToString();
                string image1Mode = detectCharacterKindEntry?.string_ai1?.mode.ToString();
                string image2Mode = detectCharacterKindEntry?.string_ai2?.mode.ToString();
                string image3Mode = detectCharacterKindEntry?.string_ai3?.mode.ToString();
                string image4Mode = detectCharacterKindEntry?.string_ai4?.mode.ToString();
                string image5Mode = detectCharacterKindEntry?.string_ai5?.mode.ToString();
                // Checks run in slot order, keywords 1 to 16 and then images 1 to 5, so the list
                // order is fixed whatever order the slots were set in.
                if (keyword1Mode == "ON")
                    retVal.Add("Keyword 1");
                if (keyword2Mode == "ON")
                    retVal.Add("Keyword 2");
                if (keyword3Mode == "ON")
                    retVal.Add("Keyword 3");
                if (keyword4Mode == "ON")
                    retVal.Add("Keyword 4");
                if (keyword5Mode == "ON")
                    retVal.Add("Keyword 5");
                if (keyword6Mode == "ON")
                    retVal.Add("Keyword 6");
                if (keyword7Mode == "ON")
                    retVal.Add("Keyword 7");
                if (keyword8Mode == "ON")
                    retVal.Add("Keyword 8");
                if (keyword9Mode == "ON")
                    retVal.Add("Keyword 9");
                if (keyword10Mode == "ON")
                    retVal.Add("Keyword 10");
                if (keyword11Mode == "ON")
                    retVal.Add("Keyword 11");
                if (keyword12Mode == "ON")
                    retVal.Add("Keyword 12");
                if (keyword13Mode == "ON")
                    retVal.Add("Keyword 13");
                if (keyword14Mode == "ON")
                    retVal.Add("Keyword 14");
                if (keyword15Mode == "ON")
                    retVal.Add("Keyword 15");
                if (keyword16Mode == "ON")
                    retVal.Add("Keyword 16");
                // The image slots are the string_ai fields; their labels use "Registered image"
                // instead of "Keyword".
                if (image1Mode == "ON")
                    retVal.Add("Registered image 1");
                if (image2Mode == "ON")
                    retVal.Add("Registered image 2");
                if (image3Mode == "ON")
                    retVal.Add("Registered image 3");
                if (image4Mode == "ON")
                    retVal.Add("Registered image 4");
                if (image5Mode == "ON")
                    retVal.Add("Registered image 5");
            }
            // Holds at most twenty-one labels, one per slot.
            return retVal;
        }

        /// <summary>
        /// Example: ["Keyword 1", "Registered image 5"] gives an entry with string1 and string_ai5
        /// set to ON and the other nineteen slots left at their default mode.
        /// </summary>
        public object Ui2Vo(object key)
        {
            // Every slot is created up front so the switch can assign a mode without a null check,
            // and so the result always carries all twenty-one slots, not only the selected ones.
            DETECT_CHARACTER_KIND_ENTRY characterKindEntry = new DETECT_CHARACTER_KIND_ENTRY();
            characterKindEntry.string1 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string2 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string3 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string4 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string5 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string6 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string7 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string8 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string9 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string10 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string11 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string12 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string13 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string14 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string15 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string16 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string_ai1 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string_ai2 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string_ai3 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string_ai4 = new DETECT_CHARACTER_SETTING_ENTRY();
            characterKindEntry.string_ai5 = new DETECT_CHARACTER_SETTING_ENTRY();
            // Only ON is ever written; an unselected slot keeps whatever default a new
            // DETECT_CHARACTER_SETTING_ENTRY has.
            ON_OFF_TYPE on = ON_OFF_TYPE.ON;

            // A null key or a non-enumerable value returns null, unlike Vo2Ui, which returns an
            // empty list for null.
            if (!(key is IEnumerable selectedLabels))
            {
                return null;
            }

            // Each element is cast to string, so a non-string element throws InvalidCastException.
            // An empty collection gives an entry with no slot set to ON.
            foreach (string label in selectedLabels)
            {
                // Labels are matched exactly and case-sensitively; unknown labels are skipped, and
                // a repeated label just sets the same slot again.
                switch (label)
                {
                    case "Keyword 1":
                        characterKindEntry.string1.mode = on;
                        break;
                    case "Keyword 2":
                        characterKindEntry.string2.mode = on;
                        break;
                    case "Keyword 3":
                        characterKindEntry.string3.mode = on;
                        break;
                    case "Keyword 4":
                        characterKindEntry.string4.mode = on;
                        break;
                    case "Keyword 5":
                        characterKindEntry.string5.mode = on;
                        break;
                    case "Keyword 6":
                        characterKindEntry.string6.mode = on;
                        break;
                    case "Keyword 7":
                        characterKindEntry.string7.mode = on;
                        break;
                    case "Keyword 8":
                        characterKindEntry.string8.mode = on;
                        break;
                    case "Keyword 9":
                        characterKindEntry.string9.mode = on;
                        break;
                    case "Keyword 10":
                        characterKindEntry.string10.mode = on;
                        break;
                    case "Keyword 11":
                        characterKindEntry.string11.mode = on;
                        break;
                    case "Keyword 12":
                        characterKindEntry.string12.mode = on;
                        break;
                    case "Keyword 13":
                        characterKindEntry.string13.mode = on;
                        break;
                    case "Keyword 14":
                        characterKindEntry.string14.mode = on;
                        break;
                    case "Keyword 15":
                        characterKindEntry.string15.mode = on;
                        break;
                    case "Keyword 16":
                        characterKindEntry.string16.mode = on;
                        break;
                    // These labels must match those in Vo2Ui so that a list produced there
                    // converts back to the same ON slots.
                    case "Registered image 1":
                        characterKindEntry.string_ai1.mode = on;
                        break;
                    case "Registered image 2":
                        characterKindEntry.string_ai2.mode = on;
                        break;
                    case "Registered image 3":
                        characterKindEntry.string_ai3.mode = on;
                        break;
                    case "Registered image 4":
                        characterKindEntry.string_ai4.mode = on;
                        break;
                    case "Registered image 5":
                        characterKindEntry.string_ai5.mode = on;
                        break;
                }
            }
            // A fresh entry is built on each call, so it never shares slot objects with an earlier
            // result.
            return characterKindEntry;
        }
    }
}
