/*
 * Maps utility button names to HOME_MENU_UTILITY_ITEM_TYPE values and back. A shared instance,
 * created on the first GetInstance call, holds a dictionary of thirteen entries.
 * HomeMenuUtilityButtonTypeArrayConvertor calls Ui2Vo once for each incoming string. Vo2Ui
 * reverses the lookup by scanning the table. Members that are not listed, such as NONE, COUNTER
 * and QUIET_MODE, have no name here.
 */
using System;
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    public sealed class HomeMenuUtilityButtonTypeConvertor2
    {
        private static HomeMenuUtilityButtonTypeConvertor2 instance;
        /// <summary>
        /// Name-to-enum table. Each enum value is stored under one name only, so the reverse scan
        /// in Vo2Ui has a single possible match.
        /// </summary>
        private readonly Dictionary<string, HOME_MENU_UTILITY_ITEM_TYPE> keyValues = new Dictionary<string, HOME_MENU_UTILITY_ITEM_TYPE>();

        /// <summary>
        /// Dictionary.Add throws on a repeated name, so each name may be added only once.
        /// </summary>
        private HomeMenuUtilityButtonTypeConvertor2()
        {
            this.keyValues.Add("STATUS", HOME_MENU_UTILITY_ITEM_TYPE.STATUS);
            this.keyValues.Add("HELP", HOME_MENU_UTILITY_ITEM_TYPE.HELP);
            this.keyValues.Add("LANGUAGE", HOME_MENU_UTILITY_ITEM_TYPE.LANGUAGE);
            this.keyValues.Add("ACCESSIBILITY", HOME_MENU_UTILITY_ITEM_TYPE.ACCESSIBILITY);
            this.keyValues.Add("PROGRAM", HOME_MENU_UTILITY_ITEM_TYPE.PROGRAM);
            this.keyValues.Add("DIGITAL_NOTE", HOME_MENU_UTILITY_ITEM_TYPE.DIGITAL_NOTE);
            this.keyValues.Add("SYSTEM", HOME_MENU_UTILITY_ITEM_TYPE.SYSTEM);
            this.keyValues.Add("REFERENCE", HOME_MENU_UTILITY_ITEM_TYPE.REFERENCE);
            this.keyValues.Add("PAPER_CONFIRMATION", HOME_MENU_UTILITY_ITEM_TYPE.PAPER_CONFIRMATION);
            this.keyValues.Add("WIFI_DIRECT", HOME_MENU_UTILITY_ITEM_TYPE.WIFI_DIRECT);
            this.keyValues.Add("FAX_RECEPTION_HISTORY", HOME_MENU_UTILITY_ITEM_TYPE.FAX_RECEPTION_HISTORY);
            this.keyValues.Add("FAX_TRANSMISSION_HISTORY", HOME_MENU_UTILITY_ITEM_TYPE.FAX_TRANSMISSION_HISTORY);
            this.keyValues.Add("NETWORK_SETTING", HOME_MENU_UTILITY_ITEM_TYPE.NETWORK_SETTING);
        }

        public static HomeMenuUtilityButtonTypeConvertor2 GetInstance()
        {
            // The ?? creates the instance only while the field is null; after that the same object
            // is returned.
            return instance ?? (instance = new HomeMenuUtilityButtonTypeConvertor2());
        }

        /// <summary>
        /// Turns a name into the enum. It throws for any name not in the
        /// table, and a null key makes ContainsKey throw ArgumentNullException.
        /// </summary>
        public HOME_MENU_UTILITY_ITEM_TYPE Ui2Vo(string utilityButton)
        {
            HOME_MENU_UTILITY_ITEM_TYPE returnValue;
            if (this.keyValues.ContainsKey(utilityButton))
            {
                returnValue = this.keyValues[utilityButton];
            }
            else
            {
                throw new Exception("Value was not found for " + utilityButton);
            }

            return returnValue;
        }

        /// <summary>
        /// Scans the entries linearly and returns the matching name, or null when the value is not
        /// in the table. For example, PROGRAM gives "PROGRAM" and COUNTER gives null.
        /// </summary>
        public string Vo2Ui(HOME_MENU_UTILITY_ITEM_TYPE value)
        {
            string returnValue = null;
            foreach (var key in this.keyValues.Keys)
            {
                // Equals boxes the enum and compares by value.
                if (this.keyValues[key].Equals(value))
                {
                    returnValue = key;
                    break;
                }
            }

            return returnValue;
        }
    }
}
