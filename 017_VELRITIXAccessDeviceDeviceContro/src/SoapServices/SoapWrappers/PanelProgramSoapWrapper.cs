/*
 * Reads panel program identification records from a panel setting SOAP service and also reads and
 * writes the panel's home menu items and settings. The base class's GetRecordList drives the
 * record path: it asks for a count, then opens an enumeration handle, reads pages into one list
 * until the service reports all records returned, and then releases the handle. Every call goes
 * through a single PanelSettingService instance. That instance holds the URL, timeout and user
 * token. GetServiceInformation adds a chain id to it, so later calls share that state.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Constant;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using Microsoft.Extensions.Logging;
using Thread = System.Threading.Thread;
using PanelSettings = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;

using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.RESULT_CODE_TYPE;
using get_service_informationRequest = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.get_service_informationRequest;

namespace VELRITIX.AccessDevice.DeviceController.SoapServices.SoapWrappers
{
    /// <summary>
    /// Wraps the panel setting service for panel program records.
    /// </summary>
    public sealed class PanelProgramSoapWrapper : SoapServiceWrapper<PanelSettings.PANEL_PROGRAM_IDENTIFICATION_ENTRY>
    {
        /// <summary>
        /// Static, so all instances share one logger; it is used only to warn while the service is
        /// still preparing a page.
        /// </summary>
        private static readonly ILogger<PanelProgramSoapWrapper> Sw = OBROVIK.Utility.Common.Log.Logger.Create<PanelProgramSoapWrapper>();
        /// <summary>
        /// Created once in the constructor; the Url, Timeout and UserToken overrides all read and
        /// write this object rather than the base class fields.
        /// </summary>
        private readonly PanelSettingService _panelSettingService;

        public override string Url { get => _panelSettingService.Url; set => _panelSettingService.Url = value; }

        public override int Timeout { get => _panelSettingService.Timeout; set => _panelSettingService.Timeout = value; }

        /// <summary>
        /// The token goes straight to the service object, not through the base UserToken property,
        /// so the base property stays null until it is assigned after construction.
        /// </summary>
        public PanelProgramSoapWrapper(USERTOKEN_ENTRY userToken, string url, int timeout)
        {
            _panelSettingService = new PanelSettingService
            {
                Url = url,
                Timeout = timeout,
                UserToken = userToken
            };
        }

        /// <summary>
        /// Returns 0 when the response is null, its result code is not zero, or no count was sent;
        /// with 0, GetRecordList skips the enumeration steps and returns an empty list.
        /// </summary>
        protected override int GetRecordCount()
        {
            var count = 0;
            var result = _panelSettingService.get_panel_program_count(new get_panel_program_countRequest());
            if (result is { result: 0, countSpecified: true })
            {
                count = result.count;
            }
            return count;
        }

        /// <summary>
        /// Falls back to handle 0 under the same conditions as the count; GetRecordList still
        /// passes that handle on to the retrieve and destroy steps.
        /// </summary>
        protected override int CreateRecordEnumeration()
        {
            var enumeration = 0;
            var param = new create_panel_program_enumerationRequest();
            var result = _panelSettingService.create_panel_program_enumeration(param);
            if (result is { result: 0, enumerationSpecified: true })
            {
                enumeration = result.enumeration;
            }
            return enumeration;
        }

        protected override void RetrieveRecordList(int enumeration, List<PanelSettings.PANEL_PROGRAM_IDENTIFICATION_ENTRY> list)
        {
            // Must start false: the continue below jumps straight to the while test, which then
            // loops again instead of ending.
            bool allGetCompleted = false;
            do
            {
                var paramReq = new get_panel_program_listRequest { enumeration = enumeration };
                var result = _panelSettingService.get_panel_program_list(paramReq);
                // Polls every 100 ms for as long as the service keeps answering PREPARING_NOW;
                // nothing is added to the list on those rounds.
                if (result.result == RESULT_CODE_TYPE.PREPARING_NOW)
                {
                    Sw.LogWarning($"RetrieveRecordList(): Needs to continue if preparing now. Result: {result.result}");
                    Thread.Sleep(100);
                    continue;
                }

                // SUCCESS means another page follows and ALL_GET_COMPLETE marks the last one. For
                // example, SUCCESS, SUCCESS, ALL_GET_COMPLETE appends three pages and then stops;
                // any other code aborts the whole read.
                if (result.result != RESULT_CODE_TYPE.SUCCESS && result.result != RESULT_CODE_TYPE.ALL_GET_COMPLETE)
                {
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }
                if (result.information != null)
                {
                    list.AddRange(result.information);
                }
                allGetCompleted = result.result == RESULT_CODE_TYPE.ALL_GET_COMPLETE;
            }
            while (!allGetCompleted);
        }

        /// <summary>
        /// True only for a non-null SUCCESS response; GetRecordList does not check this value.
        /// </summary>
        protected override bool DesctroyRecordEnumeration(int enumeration)
        {
            var param = new destroy_panel_program_enumerationRequest
            {
                enumeration = enumeration
            };
            var result = _panelSettingService.destroy_panel_program_enumeration(param);
            return result != null && result.result == RESULT_CODE_TYPE.SUCCESS;
        }

        public override PanelSettings.PANEL_PROGRAM_IDENTIFICATION_ENTRY SearchRecordById(string id)
        {
            PanelSettings.PANEL_PROGRAM_IDENTIFICATION_ENTRY record = null;
            // int.Parse throws on text that is not a whole number or is outside the int range,
            // before any service call is made.
            var param = new search_panel_program_by_idRequest
            {
                id = int.Parse(id)
            };
            var result = _panelSettingService.search_panel_program_by_id(param);
            // Returns the identification part nested inside the response's information, or null
            // when the result code is not zero or no information came back.
            if (result is { result: 0, information: not null })
            {
                record = result.information.identification_information;
            }
            return record;
        }

        protected override void UserTokenValueChanged(USERTOKEN_ENTRY userToken)
        {
            _panelSettingService.UserToken = userToken;
        }

        public PanelSettings.HOME_MENU_ITEM_INFORMATION_CAPABILITY_ENTRY GetPanelHomeMenuItemCapability()
        {
            // Null unless the result code is zero and information is present.
            PanelSettings.HOME_MENU_ITEM_INFORMATION_CAPABILITY_ENTRY record = null;
            var param = new get_panel_home_menu_item_capabilityRequest();
            var result = _panelSettingService.get_panel_home_menu_item_capability(param);
            if (result is { result: 0, information: not null })
            {
                record = result.information;
            }
            return record;
        }

        public PanelSettings.HOME_MENU_ITEM_INFORMATION_ENTRY GetPanelHomeMenuItem()
        {
            PanelSettings.HOME_MENU_ITEM_INFORMATION_ENTRY record = null;
            var param = new get_panel_home_menu_itemRequest();
            var result = _panelSettingService.get_panel_home_menu_item(param);
            // Unlike the capability query, this does not check information, so a zero code with no
            // information still yields null.
            if (result is { result: 0 })
            {
                record = result.information;
            }
            return record;
        }

        public PanelSettings.RESULT_CODE_TYPE SetPanelHomeMenuItem(HOME_MENU_ITEM_INFORMATION_ENTRY entry)
        {
            var param = new set_panel_home_menu_itemRequest
            {
                information = entry
            };
            var result = _panelSettingService.set_panel_home_menu_item(param);
            // A null response is reported as ACCESS_ERROR; otherwise the service's own code is
            // passed back unchanged.
            return result?.result ?? PanelSettings.RESULT_CODE_TYPE.ACCESS_ERROR;
        }

        /// <summary>
        /// Same pattern as the menu item capability query and returns the same capability type, but
        /// calls the setting endpoint.
        /// </summary>
        public PanelSettings.HOME_MENU_ITEM_INFORMATION_CAPABILITY_ENTRY GetPanelHomeMenuSettingCapability()
        {
            PanelSettings.HOME_MENU_ITEM_INFORMATION_CAPABILITY_ENTRY record = null;
            var param = new get_panel_home_menu_setting_capabilityRequest();
            var result = _panelSettingService.get_panel_home_menu_setting_capability(param);
            if (result is { result: 0, information: not null })
            {
                record = result.information;
            }
            return record;
        }

        public PanelSettings.HOME_MENU_ITEM_INFORMATION_ENTRY GetPanelHomeMenuSetting()
        {
            PanelSettings.HOME_MENU_ITEM_INFORMATION_ENTRY record = null;
            var param = new get_panel_home_menu_settingRequest();
            var result = _panelSettingService.get_panel_home_menu_setting(param);
            if (result is { result: 0 })
            {
                record = result.information;
            }
            return record;
        }

        /// <summary>
        /// Like SetPanelHomeMenuItem, a null response becomes ACCESS_ERROR.
        /// </summary>
        public PanelSettings.RESULT_CODE_TYPE SetPanelHomeMenuSetting(HOME_MENU_ITEM_INFORMATION_ENTRY entry)
        {
            var param = new set_panel_home_menu_settingRequest
            {
                information = entry
            };
            var result = _panelSettingService.set_panel_home_menu_setting(param);
            return result?.result ?? PanelSettings.RESULT_CODE_TYPE.ACCESS_ERROR;
        }
        
        /// <summary>
        /// Gets the service information and applies its chain id to the service.
        /// </summary>
        public void GetServiceInformation()
        {
            // Because the constructor does not set the base UserToken, this returns without
            // calling the service until a token has been assigned through that property.
            if (UserToken == null)
            {
                return;
            }

            var param = new get_service_informationRequest();
            // Assigns the token again directly, in addition to the push made by
            // UserTokenValueChanged.
            _panelSettingService.UserToken = UserToken;
            var result = _panelSettingService.get_service_information(param);
            // Stores the chain id on the same service instance that every other method here calls
            // through.
            _panelSettingService.ChainId = result.chain_id;
        }
    }
}
