/*
 * Holds a one-to-one table between the UI enum HomeMenuMainFunctionalityAreaItemType and the
 * service enum HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE and converts in either direction through it.
 * The private constructor of a lazily created single instance fills the table once. Ui2Vo looks up
 * a UI value by key, and Vo2Ui scans the table for the key whose value matches. Both return a
 * boxed enum as object, or null when the value is not in the table, so callers cast the result
 * back to the enum they expect.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using VELRITIX.AccessDevice.DeviceController.Types;
using System;
using System.Collections.Generic;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    public sealed class HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR
    {
        private static HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR instance;

        /// <summary>
        /// Keyed by UI type; each service value appears only once, which is what lets Vo2Ui recover
        /// a unique key by searching the values.
        /// </summary>
        private readonly Dictionary<HomeMenuMainFunctionalityAreaItemType, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE> hashTable =
            new Dictionary<HomeMenuMainFunctionalityAreaItemType, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE>();

        private HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR()
        {
            // Adding a UI type twice would make Dictionary.Add throw, and the instance would never
            // be built. Most entries pair equal names, but CUSTOM_BOX maps to USER_BOX and
            // REMOVABLE_MEMORY maps to EASY_BOX.
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.COPY, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.COPY);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.SEND, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.SEND);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.FAX, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.FAX);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.CUSTOM_BOX, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.USER_BOX);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.JOB_BOX, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.JOB_BOX);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.REMOVABLE_MEMORY, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.EASY_BOX);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.FAX_BOX, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.FAX_BOX);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.PROGRAM, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.PROGRAM);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.APPLICATION, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.APPLICATION);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.INTERNET, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.INTERNET);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.FIERY, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.FIERY);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.PULL_PRINT, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.PULL_PRINT);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.SCAN_TO_ME_EMAIL, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.SCAN_TO_ME_EMAIL);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.SCAN_TO_ME_SMB, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.SCAN_TO_ME_SMB);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.BOX_TO_ME_EMAIL, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.BOX_TO_ME_EMAIL);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.BOX_TO_ME_SMB, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.BOX_TO_ME_SMB);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.FAX_POLLING_BOX, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.FAX_POLLING_BOX);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.WIZARD, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.WIZARD);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.FAX_SERVER, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.FAX_SERVER);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.FAX_CONFIRMATION_BOX, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.FAX_CONFIRMATION_BOX);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.UNIVERSAL_PRINT, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.UNIVERSAL_PRINT);
            hashTable.Add(HomeMenuMainFunctionalityAreaItemType.CLOUDLINK, HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.CLOUDLINK);
        }

        /// <summary>
        /// Creates the instance, and so builds the table, on the first call only.
        /// </summary>
        public static HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR GetInstance()
        {
            if (instance == null)
            {
                instance = new HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR();
            }

            return instance;
        }

        public object Ui2Vo(object value)
        {
            object result = null;
            // The argument must be a boxed HomeMenuMainFunctionalityAreaItemType; null or any
            // other type makes this cast throw instead of returning null.
            HomeMenuMainFunctionalityAreaItemType key = (HomeMenuMainFunctionalityAreaItemType)value;

            // A UI type with no entry in the table returns null.
            if (this.hashTable.ContainsKey(key))
            {
                result = this.hashTable[key];
            }

            return result;
        }

        public object Vo2Ui(object value)
        {
            object result = null;
            HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE itemType = (HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE)value;

            // Searches all 22 entries in turn, and the first key whose value equals the service
            // type wins; for example, EASY_BOX yields REMOVABLE_MEMORY. An unmatched service type
            // returns null.
            foreach (var appType in this.hashTable.Keys)
            {
                if (this.hashTable[appType].Equals(itemType))
                {
                    result = appType;
                    break;
                }
            }

            return result;
        }
    }
}
