/*
 * Reads workflow information records from the panel setting SOAP service. It follows the base
 * class sequence: count, then open an enumeration, then read pages until all records are returned,
 * then release the handle. Each listed item contributes only its common part. A lookup by id
 * returns the common entry directly. As in the other wrappers, Url, Timeout and UserToken all go
 * to one PanelSettingService instance created in the constructor.
 */
using System.Collections.Generic;
using System.Linq;
using VELRITIX.AccessDevice.DeviceController.Core.Constant;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.Constant;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings;
using Thread = System.Threading.Thread;

using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.PanelSettings.RESULT_CODE_TYPE;

namespace VELRITIX.AccessDevice.DeviceController.SoapServices.SoapWrappers
{
    public sealed class WorkflowEntrySoapWrapper : SoapServiceWrapper<WORKFLOW_COMMON_ENTRY>
    {
        /// <summary>
        /// The only service object; the overrides below and UserTokenValueChanged write into it.
        /// </summary>
        private readonly PanelSettingService _panelSettingService;

        public override string Url { get => _panelSettingService.Url; set => _panelSettingService.Url = value; }

        public override int Timeout { get => _panelSettingService.Timeout; set => _panelSettingService.Timeout = value; }

        public WorkflowEntrySoapWrapper(USERTOKEN_ENTRY userToken, string url, int timeout)
        {
            _panelSettingService = new PanelSettingService
            {
                Url = url,
                Timeout = timeout,
                UserToken = userToken
            };
        }

        /// <summary>
        /// A null response, a non-zero result code or a missing count all give 0, and GetRecordList
        /// then returns an empty list without opening an enumeration.
        /// </summary>
        protected override int GetRecordCount()
        {
            var count = 0;
            var result = _panelSettingService.get_workflow_information_count(new get_workflow_information_countRequest());
            if (result is { result: 0, countSpecified: true })
            {
                count = result.count;
            }
            return count;
        }

        /// <summary>
        /// Returns handle 0 when the response is unusable; that 0 is still passed to the retrieve
        /// and destroy steps.
        /// </summary>
        protected override int CreateRecordEnumeration()
        {
            var enumeration = 0;
            var param = new create_workflow_information_enumerationRequest();
            var result = _panelSettingService.create_workflow_information_enumeration(param);
            if (result is { result: 0, enumerationSpecified: true })
            {
                enumeration = result.enumeration;
            }
            return enumeration;
        }

        protected override void RetrieveRecordList(int enumeration, List<WORKFLOW_COMMON_ENTRY> list)
        {
            // No initial value is needed because every pass through the loop assigns it before the
            // while test.
            bool allGetCompleted;
            do
            {
                var paramReq = new get_workflow_information_listRequest { enumeration = enumeration };
                var result = _panelSettingService.get_workflow_information_list(paramReq);

                // Retries 12 times with 5 second sleep when response is PREPARING_NOW.
                for (var i = 12; i > 0 && result.result == RESULT_CODE_TYPE.PREPARING_NOW; i--)
                {
                    // At worst this waits 12 × 5000 ms = 60 s on top of the first request, for
                    // each page that keeps answering PREPARING_NOW.
                    Thread.Sleep(5000);
                    result = _panelSettingService.get_workflow_information_list(paramReq);
                }

                // A response that is still PREPARING_NOW after the retries run out also lands here
                // and throws.
                if (result.result != RESULT_CODE_TYPE.SUCCESS && result.result != RESULT_CODE_TYPE.ALL_GET_COMPLETE)
                {
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }
                if (result.workflow_information != null)
                {
                    // Keeps only each item's common part, so a page of three workflow entries adds
                    // three common entries to the list.
                    list.AddRange(result.workflow_information.Select(c => c.common));
                }
                allGetCompleted = result.result == RESULT_CODE_TYPE.ALL_GET_COMPLETE;
            }
            while (!allGetCompleted);
        }

        /// <summary>
        /// True only for a non-null SUCCESS response; GetRecordList ignores the result.
        /// </summary>
        protected override bool DesctroyRecordEnumeration(int enumeration)
        {
            var param = new destroy_workflow_information_enumerationRequest
            {
                enumeration = enumeration
            };
            var result = _panelSettingService.destroy_workflow_information_enumeration(param);
            return result != null && result.result == RESULT_CODE_TYPE.SUCCESS;
        }

        public override WORKFLOW_COMMON_ENTRY SearchRecordById(string id)
        {
            WORKFLOW_COMMON_ENTRY record = null;
            // int.Parse throws for non-numeric or out-of-range text before the service is called.
            var param = new search_workflow_information_by_idRequest
            {
                workflow_id = int.Parse(id)
            };
            var result = _panelSettingService.search_workflow_information_by_id(param);
            // Null unless the result code is zero and workflow information came back.
            if (result is { result: 0, workflow_information: not null })
            {
                record = result.workflow_information;
            }
            return record;
        }

        /// <summary>
        /// Called by the base UserToken setter, so assigning that property changes the token used
        /// for all later calls.
        /// </summary>
        protected override void UserTokenValueChanged(USERTOKEN_ENTRY userToken)
        {
            _panelSettingService.UserToken = userToken;
        }
    }
}
