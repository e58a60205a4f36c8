/*
 * Converts one home-menu main-area item between the UI model HomeMenuMainFunctionalityAreaItem and
 * the service entry HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY. Both directions first map the
 * item type through HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR. The item's identifier then
 * goes into a field chosen by that type: application items use the string application_id, and
 * wizard and program items use the integer program_id. Input that is not of the expected type
 * yields null.
 */
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using VELRITIX.AccessDevice.DeviceController.Types;
using System;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    public sealed class HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR
    {
        private static HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR instance;

        private HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR() { }

        /// <summary>
        /// Lazily creates the single instance through the private constructor on the first call and
        /// returns the same object afterwards.
        /// </summary>
        public static HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR GetInstance()
        {
            if (instance == null)
            {
                instance = new HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY_CONVERTOR();
            }

            return instance;
        }

        public object Ui2Vo(object value)
        {
            object result = null;
            var item = value as HomeMenuMainFunctionalityAreaItem;

            if (item != null)
            {
                var itemService = new HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY();
                // The type convertor returns a boxed service enum, which is unboxed here; item
                // types other than the three below leave the switch with only item_type set.
                HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE itemType = (HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE)HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR.GetInstance().Ui2Vo(item.Type);
                itemService.item_type = itemType;
                switch (itemType)
                {
                    case HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.APPLICATION:
                        {
                            itemService.application_id = item.Id;
                            break;
                        }
                    case HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.WIZARD:
                    case HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE.PROGRAM:
                        {
                            // A null or empty Id leaves program_id at its default and
                            // program_idSpecified false, and a non-numeric Id makes int.Parse
                            // throw; for example, Id "12" sets program_id 12 and marks it
                            // specified.
                            if (!String.IsNullOrEmpty(item.Id))
                            {
                                itemService.program_id = int.Parse(item.Id);
                                itemService.program_idSpecified = true;
                            }
                            break;
                        }
                }

                result = itemService;
            }

            return result;
        }

        public object Vo2Ui(object value)
        {
            object result = null;
            var item = value as HOME_MENU_MAIN_FUNCTIONALITY_AREA_ITEM_ENTRY;

            if (item != null)
            {
                HomeMenuMainFunctionalityAreaItem itemUi;

                HomeMenuMainFunctionalityAreaItemType itemType = (HomeMenuMainFunctionalityAreaItemType)HOME_MENU_MAIN_FUNCTIONALITY_ITEM_TYPE_CONVERTOR.GetInstance().Vo2Ui(item.item_type);
                // The display label comes from FunctionButtonTypeConvertor for the mapped UI type,
                // and every constructor below receives it.
                string itemLabel = FunctionButtonTypeConvertor.GetInstance().Vo2Ui(itemType);

                switch (itemType)
                {
                    case HomeMenuMainFunctionalityAreaItemType.APPLICATION:
                        {
                            itemUi = new HomeMenuMainFunctionalityAreaItem(itemType, itemLabel);
                            itemUi.Id = item.application_id;
                            break;
                        }
                    case HomeMenuMainFunctionalityAreaItemType.WIZARD:
                    case HomeMenuMainFunctionalityAreaItemType.PROGRAM:
                        {
                            // The numeric program_id becomes the string Id, so program_id 12 gives
                            // Id "12"; a program_id that was never set gives "0".
                            itemUi = new HomeMenuMainFunctionalityAreaItem(itemType, itemLabel, item.program_id.ToString());
                            break;
                        }
                    default:
                        {
                            itemUi = new HomeMenuMainFunctionalityAreaItem(itemType, itemLabel);
                            break;
                        }
                }

                result = itemUi;
            }

            return result;
        }
    }
}
