/*
 * Wraps the device's HyPAS application SOAP client behind the generic record wrapper and maps each
 * call's result code to a plain return value or an exception. The enumeration handle returned by
 * CreateRecordEnumeration is what RetrieveRecordList pages through and what
 * DesctroyRecordEnumeration releases, so the three are built to be used as create, read, destroy.
 * Url, Timeout and the user token all live on the one client instance, so changes to any of them
 * apply to every later call.
 */
using System.Collections.Generic;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement;

using RESULT_CODE_TYPE = VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement.RESULT_CODE_TYPE;

namespace VELRITIX.AccessDevice.DeviceController.SoapServices.SoapWrappers
{
    /// <inheritdoc />
    public sealed class HyPasApplicationSoapWrapper : SoapServiceWrapper<HYPAS_APPLICATION_ENTRY>
    {
        /// <summary>
        /// The only client instance; the Url and Timeout properties read and write straight through
        /// to it, so there is no separate copy to keep in sync.
        /// </summary>
        private readonly HypasApplicationManagementService _service;

        /// <inheritdoc />
        public override string Url
        {
            get => this._service.Url;
            set => this._service.Url = value;
        }

        /// <inheritdoc />
        public override int Timeout
        {
            get => this._service.Timeout;
            set => this._service.Timeout = value;
        }

        /// <inheritdoc />
        public HyPasApplicationSoapWrapper(USERTOKEN_ENTRY userToken, string url, int timeout)
        {
            // The token is set here once; any later token change reaches the client only through
            // UserTokenValueChanged.
            this._service = new HypasApplicationManagementService { Url = url, Timeout = timeout, UserToken = userToken };
        }

        /// <inheritdoc />
        protected override int GetRecordCount()
        {
            // Stays 0 when the reply is null, the result is not SUCCESS, or the count field is
            // marked unspecified, so a return of 0 does not tell an empty device from a failed
            // call.
            var count = 0;

            var result = this._service.get_hypas_application_count(new get_hypas_application_countRequest());

            if (result != null && result.result == RESULT_CODE_TYPE.SUCCESS)
            {
                if (result.countSpecified) count = result.count;
            }

            return count;
        }

        /// <inheritdoc />
        protected override int CreateRecordEnumeration()
        {
            // 0 is returned whenever the enumeration could not be created or the handle was not
            // specified, and that 0 is then the handle handed to the list and destroy calls.
            var enumeration = 0;

            var request = new create_hypas_application_enumerationRequest();
            var result = this._service.create_hypas_application_enumeration(request);

            if (result != null && result.result == RESULT_CODE_TYPE.SUCCESS)
            {
                if (result.enumerationSpecified) enumeration = result.enumeration;
            }

            return enumeration;
        }

        /// <inheritdoc />
        protected override void RetrieveRecordList(int enumeration, List<HYPAS_APPLICATION_ENTRY> list)
        {
            bool done;

            // Pages through the enumeration: SUCCESS means more entries remain and another request
            // is sent, ALL_GET_COMPLETE means this was the last page, and any other code throws
            // before anything from that page is added.
            do
            {
                var request = new get_hypas_application_listRequest { enumeration = enumeration };

                var result = this._service.get_hypas_application_list(request);

                if (result.result != RESULT_CODE_TYPE.SUCCESS && result.result != RESULT_CODE_TYPE.ALL_GET_COMPLETE)
                {
                    throw new DeviceControllerException("UNEXPECTED_RESPONSE");
                }

                // A page with no entries adds nothing but does not end the loop; only the result
                // code does.
                if (result.hypas_application != null)
                {
                    list.AddRange(result.hypas_application);
                }

                // For example, replies SUCCESS with 2 entries, then ALL_GET_COMPLETE with 1 entry,
                // leave 3 entries in the list after two requests.
                done = result.result == RESULT_CODE_TYPE.ALL_GET_COMPLETE;
            } while (!done);
        }

        /// <inheritdoc />
        protected override bool DesctroyRecordEnumeration(int enumeration)
        {
            var request = new destroy_hypas_application_enumerationRequest();

            request.enumeration = enumeration;

            var result = this._service.destroy_hypas_application_enumeration(request);

            // True only on SUCCESS; a null reply or any other code reports false without throwing.
            return result != null && result.result == RESULT_CODE_TYPE.SUCCESS;
        }

        /// <inheritdoc />
        public override HYPAS_APPLICATION_ENTRY SearchRecordById(string id)
        {
            // Stays null when the reply is null or not SUCCESS, so not found and failed both come
            // back as null.
            HYPAS_APPLICATION_ENTRY result = null;

            var request = new search_hypas_application_by_idRequest();
            request.application_number = id;

            var response = this._service.search_hypas_application_by_id(request);

            if (response != null && response.result == RESULT_CODE_TYPE.SUCCESS)
            {
                result = response.hypas_application;
            }

            return result;
        }

        /// <summary>
        /// Pushes a new token onto the existing client so later calls on this wrapper use it
        /// without rebuilding the service.
        /// </summary>
        protected override void UserTokenValueChanged(USERTOKEN_ENTRY userToken)
        {
            this._service.UserToken = userToken;
        }
    }
}
