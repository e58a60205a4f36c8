/*
 * Converts between the device's external address book setting entries and a list of SearchSetting
 * objects. Each entry's first search sub-entry and first detail sub-entry map onto one UI object,
 * and back again. Vo2Ui reads exactly four entries by position, while Ui2Vo emits one entry per
 * item it is given, each wrapping single-element search and detail arrays. Initialize keeps no
 * state, so the two directions work independently, and both turn any exception into a logged null
 * result.
 */
using System.Collections;
using Microsoft.Extensions.Logging;
using OBROVIK.Utility.Common.Log;
using System;
using System.Collections.Generic;
using System.Xml;
using static VELRITIX.AccessDevice.DeviceController.KmwsDeviceController;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.DeviceSettings;
using VELRITIX.AccessDevice.DeviceController.Types;

namespace VELRITIX.AccessDevice.DeviceController.Convertors
{
    class SearchSettingsConvertor : IPropertyConvertor
    {
        public SearchSettingsConvertor()
        { }

        public void Initialize(List<XmlNode> nodeList, KmwsProperty property)
        { }

        /// <summary>
        /// Static logger shared by both conversions; it is only written to from their catch blocks.
        /// </summary>
        private static readonly ILogger<ExtAddressBookConvertor> SLogger = Logger.Create<ExtAddressBookConvertor>();

        /// <summary>
        /// Ui: List<SearchSetting>
        /// Vo: EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY
        /// </summary>
        /// <param name="vo"></param>
        /// <returns></returns>
        public object Vo2Ui(object vo)
        {
            try
            {
                if (vo == null)
                {
                    return null;
                }
                // A vo of any other type leaves es null, so the first es[i] access throws and the
                // catch returns null.
                EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY[] es = vo as EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY[];
                // The UI list always has four slots. An array shorter than four, or an entry whose
                // search or detail array is empty, makes the indexing below throw, so the whole
                // result is null rather than a partial list. Entries past the fourth are ignored.
                List<SearchSetting> ui = new List<SearchSetting>()
                {
                    new SearchSetting(), new SearchSetting(), new SearchSetting(), new SearchSetting()
                };
                for (int i = 0; i < ui.Count; i++)
                {
                    // Only element 0 of each inner array is read. search_result maps to
                    // ReturnLdapAttribute, while the detail entry supplies just a name and an LDAP
                    // parameter.
                    ui[i].DisplayName = es[i].search_information_setting[0].item_name;
                    ui[i].SearchLdapAttribute = es[i].search_information_setting[0].ldap_parameter;
                    ui[i].ReturnLdapAttribute = es[i].search_information_setting[0].search_result;
                    ui[i].OptionalDisplayName = es[i].detail_information_setting[0].item_name;
                    ui[i].OptionalLdapAttribute = es[i].detail_information_setting[0].ldap_parameter;
                }
                return ui;
            }
            catch (Exception ex)
            {
                SLogger.LogError("Ui2Vo(): Exception caught:" , ex);
                return null;
            }
        }

        /// <summary>
        /// Ui: List<SearchSetting>
        /// Vo: EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY
        /// </summary>
        /// <param name="ui"></param>
        /// <returns></returns>
        public object Ui2Vo(object ui)
        {
            try
            {
                if (ui == null)
                {
                    return null;
                }

                // Any enumerable is accepted; an object that is not enumerable returns null
                // without logging.
                IEnumerable searchSettingList = ui as IEnumerable;

                if (searchSettingList == null)
                    return null;

                List<EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY> es = new List<EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY>();
                // The foreach casts each element to SearchSetting, so a list holding another type
                // throws InvalidCastException and the method returns null. An empty list yields an
                // empty array, not null.
                foreach (SearchSetting searchSetting in searchSettingList)
                {
                    EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY search_information_setting = new EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY();
                    EXTERNAL_ADDRESS_BOOK_DETAIL_ENTRY detail_information_setting = new EXTERNAL_ADDRESS_BOOK_DETAIL_ENTRY();
                    // Fresh objects per item keep entries from sharing arrays. Each resulting
                    // entry carries exactly one search element and one detail element, the shape
                    // Vo2Ui reads back at index 0.
                    EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY vo = new EXTERNAL_ADDRESS_BOOK_SETTING_ENTRY();
                    List<EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY> searchSettingEntryList = new List<EXTERNAL_ADDRESS_BOOK_SEARCH_ENTRY>();
                    List<EXTERNAL_ADDRESS_BOOK_DETAIL_ENTRY> detailSettingEntryList = new List<EXTERNAL_ADDRESS_BOOK_DETAIL_ENTRY>();
                    search_information_setting.item_name = searchSetting.DisplayName;
                    search_information_setting.ldap_parameter = searchSetting.SearchLdapAttribute;
                    search_information_setting.search_result = searchSetting.ReturnLdapAttribute;
                    detail_information_setting.item_name = searchSetting.OptionalDisplayName;
                    detail_information_setting.ldap_parameter = searchSetting.OptionalLdapAttribute;
                    searchSettingEntryList.Add(search_information_setting);
                    detailSettingEntryList.Add(detail_information_setting);
                    vo.search_information_setting = searchSettingEntryList.ToArray();
                    vo.detail_information_setting = detailSettingEntryList.ToArray();
                    es.Add(vo);
                }
                return es.ToArray();
            }
            catch (Exception ex)
            {
                SLogger.LogError("Ui2Vo(): Exception caught:", ex);
                return null;
            }
        }
    }
}
