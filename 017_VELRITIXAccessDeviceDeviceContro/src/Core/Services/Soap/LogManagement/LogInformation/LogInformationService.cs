using VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap;
using VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization;
using System.CodeDom.Compiler;
using System.Diagnostics;
using System.Xml.Serialization;
#pragma warning disable 1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.LogManagement.LogInformation {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class LogInformationService : SoapClientService, ILogInformationService {

        public const string @namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information";

        private const string Prefix = "ns1";

        private USERTOKEN_ENTRY userToken = null;

        public USERTOKEN_ENTRY UserToken {
            get => userToken;
            set => userToken = value;
        }

        public LogInformationService() : base("http://127.0.0.1:9090/ws/km-wsdl/log/log_information") {
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_service_informationRequest get_service_informationRequest) {
            var request = new SoapRequest(Prefix, "get_service_information", @namespace);
            return (get_service_informationResponse)Invoke(request, typeof(get_service_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_log_maximum_numberResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_log_maximum_numberResponse get_log_maximum_number([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_log_maximum_numberRequest get_log_maximum_numberRequest) {
            var request = new SoapRequest(Prefix, "get_log_maximum_number", @namespace, UserToken.token);
            return (get_log_maximum_numberResponse)Invoke(request, typeof(get_log_maximum_numberResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_print_job_log_countResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_print_job_log_countResponse get_print_job_log_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_print_job_log_countRequest get_print_job_log_countRequest) {
            var request = new SoapRequest(Prefix, "get_print_job_log_count", @namespace, UserToken.token);
            return (get_print_job_log_countResponse)Invoke(request, typeof(get_print_job_log_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_print_job_log_by_job_numberResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public search_print_job_log_by_job_numberResponse search_print_job_log_by_job_number([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] search_print_job_log_by_job_numberRequest search_print_job_log_by_job_numberRequest) {
            var request = new SoapRequest(Prefix, "search_print_job_log_by_job_number", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "job_number", search_print_job_log_by_job_numberRequest.job_number);
            return (search_print_job_log_by_job_numberResponse)Invoke(request, typeof(search_print_job_log_by_job_numberResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_print_job_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public create_print_job_log_enumerationResponse create_print_job_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] create_print_job_log_enumerationRequest create_print_job_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "create_print_job_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "number", create_print_job_log_enumerationRequest.number);
            return (create_print_job_log_enumerationResponse)Invoke(request, typeof(create_print_job_log_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_print_job_log_listResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_print_job_log_listResponse get_print_job_log_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_print_job_log_listRequest get_print_job_log_listRequest) {
            var request = new SoapRequest(Prefix, "get_print_job_log_list", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", get_print_job_log_listRequest.enumeration);
            return (get_print_job_log_listResponse)Invoke(request, typeof(get_print_job_log_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_print_job_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public destroy_print_job_log_enumerationResponse destroy_print_job_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] destroy_print_job_log_enumerationRequest destroy_print_job_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "destroy_print_job_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", destroy_print_job_log_enumerationRequest.enumeration);
            return (destroy_print_job_log_enumerationResponse)Invoke(request, typeof(destroy_print_job_log_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_send_job_log_countResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_send_job_log_countResponse get_send_job_log_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_send_job_log_countRequest get_send_job_log_countRequest) {
            var request = new SoapRequest(Prefix, "get_send_job_log_count", @namespace, UserToken.token);
            return (get_send_job_log_countResponse)Invoke(request, typeof(get_send_job_log_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_send_job_log_by_job_numberResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public search_send_job_log_by_job_numberResponse search_send_job_log_by_job_number([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] search_send_job_log_by_job_numberRequest search_send_job_log_by_job_numberRequest) {
            var request = new SoapRequest(Prefix, "search_send_job_log_by_job_number", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "job_number", search_send_job_log_by_job_numberRequest.job_number);
            return (search_send_job_log_by_job_numberResponse)Invoke(request, typeof(search_send_job_log_by_job_numberResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_send_job_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public create_send_job_log_enumerationResponse create_send_job_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] create_send_job_log_enumerationRequest create_send_job_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "create_send_job_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "number", create_send_job_log_enumerationRequest.number);
            return (create_send_job_log_enumerationResponse)Invoke(request, typeof(create_send_job_log_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_send_job_log_listResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_send_job_log_listResponse get_send_job_log_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_send_job_log_listRequest get_send_job_log_listRequest) {
            var request = new SoapRequest(Prefix, "get_send_job_log_list", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", get_send_job_log_listRequest.enumeration);
            return (get_send_job_log_listResponse)Invoke(request, typeof(get_send_job_log_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_send_job_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public destroy_send_job_log_enumerationResponse destroy_send_job_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] destroy_send_job_log_enumerationRequest destroy_send_job_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "destroy_send_job_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", destroy_send_job_log_enumerationRequest.enumeration);
            return (destroy_send_job_log_enumerationResponse)Invoke(request, typeof(destroy_send_job_log_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_store_job_log_countResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_store_job_log_countResponse get_store_job_log_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_store_job_log_countRequest get_store_job_log_countRequest) {
            var request = new SoapRequest(Prefix, "get_store_job_log_count", @namespace, UserToken.token);
            return (get_store_job_log_countResponse)Invoke(request, typeof(get_store_job_log_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_store_job_log_by_job_numberResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public search_store_job_log_by_job_numberResponse search_store_job_log_by_job_number([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] search_store_job_log_by_job_numberRequest search_store_job_log_by_job_numberRequest) {
            var request = new SoapRequest(Prefix, "search_store_job_log_by_job_number", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "job_number", search_store_job_log_by_job_numberRequest.job_number);
            return (search_store_job_log_by_job_numberResponse)Invoke(request, typeof(search_store_job_log_by_job_numberResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_store_job_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public create_store_job_log_enumerationResponse create_store_job_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] create_store_job_log_enumerationRequest create_store_job_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "create_store_job_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "number", create_store_job_log_enumerationRequest.number);
            return (create_store_job_log_enumerationResponse)Invoke(request, typeof(create_store_job_log_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_store_job_log_listResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_store_job_log_listResponse get_store_job_log_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_store_job_log_listRequest get_store_job_log_listRequest) {
            var request = new SoapRequest(Prefix, "get_store_job_log_list", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", get_store_job_log_listRequest.enumeration);
            return (get_store_job_log_listResponse)Invoke(request, typeof(get_store_job_log_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_store_job_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public destroy_store_job_log_enumerationResponse destroy_store_job_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] destroy_store_job_log_enumerationRequest destroy_store_job_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "destroy_store_job_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", destroy_store_job_log_enumerationRequest.enumeration);
            return (destroy_store_job_log_enumerationResponse)Invoke(request, typeof(destroy_store_job_log_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("search_job_log_by_reference_idResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public search_job_log_by_reference_idResponse search_job_log_by_reference_id([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] search_job_log_by_reference_idRequest search_job_log_by_reference_idRequest) {
            var request = new SoapRequest(Prefix, "search_job_log_by_reference_id", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "reference_id", search_job_log_by_reference_idRequest.reference_id);
            return (search_job_log_by_reference_idResponse)Invoke(request, typeof(search_job_log_by_reference_idResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_ssfc_log_countResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_ssfc_log_countResponse get_ssfc_log_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_ssfc_log_countRequest get_ssfc_log_countRequest) {
            SoapRequest request = new SoapRequest(Prefix, "get_ssfc_log_count", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "category", get_ssfc_log_countRequest.category);
            return (get_ssfc_log_countResponse)base.Invoke(request, typeof(get_ssfc_log_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_ssfc_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public create_ssfc_log_enumerationResponse create_ssfc_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] create_ssfc_log_enumerationRequest create_ssfc_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "create_ssfc_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "category", create_ssfc_log_enumerationRequest.category);
            request.addParam(Prefix, @namespace, "number", create_ssfc_log_enumerationRequest.number);
            return (create_ssfc_log_enumerationResponse)Invoke(request, typeof(create_ssfc_log_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_ssfc_log_listResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_ssfc_log_listResponse get_ssfc_log_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_ssfc_log_listRequest get_ssfc_log_listRequest) {
            var request = new SoapRequest(Prefix, "get_ssfc_log_list", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", get_ssfc_log_listRequest.enumeration);
            return (get_ssfc_log_listResponse)Invoke(request, typeof(get_ssfc_log_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_ssfc_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public destroy_ssfc_log_enumerationResponse destroy_ssfc_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] destroy_ssfc_log_enumerationRequest destroy_ssfc_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "destroy_ssfc_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", destroy_ssfc_log_enumerationRequest.enumeration);
            return (destroy_ssfc_log_enumerationResponse)Invoke(request, typeof(destroy_ssfc_log_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_access_inspection_log_countResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_access_inspection_log_countResponse get_access_inspection_log_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_access_inspection_log_countRequest get_access_inspection_log_countRequest) {
            var request = new SoapRequest(Prefix, "get_access_inspection_log_count", @namespace, UserToken.token);
            return (get_access_inspection_log_countResponse)Invoke(request, typeof(get_access_inspection_log_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_access_inspection_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public create_access_inspection_log_enumerationResponse create_access_inspection_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] create_access_inspection_log_enumerationRequest create_access_inspection_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "create_access_inspection_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "number", create_access_inspection_log_enumerationRequest.number);
            return (create_access_inspection_log_enumerationResponse)Invoke(request, typeof(create_access_inspection_log_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_access_inspection_log_listResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_access_inspection_log_listResponse get_access_inspection_log_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_access_inspection_log_listRequest get_access_inspection_log_listRequest) {
            var request = new SoapRequest(Prefix, "get_access_inspection_log_list", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", get_access_inspection_log_listRequest.enumeration);
            return (get_access_inspection_log_listResponse)Invoke(request, typeof(get_access_inspection_log_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_access_inspection_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public destroy_access_inspection_log_enumerationResponse destroy_access_inspection_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] destroy_access_inspection_log_enumerationRequest destroy_access_inspection_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "destroy_access_inspection_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", destroy_access_inspection_log_enumerationRequest.enumeration);
            return (destroy_access_inspection_log_enumerationResponse)Invoke(request, typeof(destroy_access_inspection_log_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_operation_inspection_log_countResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_operation_inspection_log_countResponse get_operation_inspection_log_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_operation_inspection_log_countRequest get_operation_inspection_log_countRequest) {
            var request = new SoapRequest(Prefix, "get_operation_inspection_log_count", @namespace, UserToken.token);
            return (get_operation_inspection_log_countResponse)Invoke(request, typeof(get_operation_inspection_log_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_operation_inspection_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public create_operation_inspection_log_enumerationResponse create_operation_inspection_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] create_operation_inspection_log_enumerationRequest create_operation_inspection_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "create_operation_inspection_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "number", create_operation_inspection_log_enumerationRequest.number);
            return (create_operation_inspection_log_enumerationResponse)Invoke(request, typeof(create_operation_inspection_log_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_operation_inspection_log_listResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_operation_inspection_log_listResponse get_operation_inspection_log_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_operation_inspection_log_listRequest get_operation_inspection_log_listRequest) {
            var request = new SoapRequest(Prefix, "get_operation_inspection_log_list", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", get_operation_inspection_log_listRequest.enumeration);
            return (get_operation_inspection_log_listResponse)Invoke(request, typeof(get_operation_inspection_log_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_operation_inspection_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public destroy_operation_inspection_log_enumerationResponse destroy_operation_inspection_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] destroy_operation_inspection_log_enumerationRequest destroy_operation_inspection_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "destroy_operation_inspection_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", destroy_operation_inspection_log_enumerationRequest.enumeration);
            return (destroy_operation_inspection_log_enumerationResponse)Invoke(request, typeof(destroy_operation_inspection_log_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_security_communication_inspection_log_countResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_security_communication_inspection_log_countResponse get_security_communication_inspection_log_count([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_security_communication_inspection_log_countRequest get_security_communication_inspection_log_countRequest) {
            var request = new SoapRequest(Prefix, "get_security_communication_inspection_log_count", @namespace, UserToken.token);
            return (get_security_communication_inspection_log_countResponse)Invoke(request, typeof(get_security_communication_inspection_log_countResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_security_communication_inspection_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public create_security_communication_inspection_log_enumerationResponse create_security_communication_inspection_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] create_security_communication_inspection_log_enumerationRequest create_security_communication_inspection_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "create_security_communication_inspection_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "number", create_security_communication_inspection_log_enumerationRequest.number);
            return (create_security_communication_inspection_log_enumerationResponse)Invoke(request, typeof(create_security_communication_inspection_log_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_security_communication_inspection_log_listResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public get_security_communication_inspection_log_listResponse get_security_communication_inspection_log_list([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] get_security_communication_inspection_log_listRequest get_security_communication_inspection_log_listRequest) {
            var request = new SoapRequest(Prefix, "get_security_communication_inspection_log_list", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", get_security_communication_inspection_log_listRequest.enumeration);
            return (get_security_communication_inspection_log_listResponse)Invoke(request, typeof(get_security_communication_inspection_log_listResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("destroy_security_communication_inspection_log_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")]
        public destroy_security_communication_inspection_log_enumerationResponse destroy_security_communication_inspection_log_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace = "http://www.cydalio.com/ws/km-wsdl/log/log_information")] destroy_security_communication_inspection_log_enumerationRequest destroy_security_communication_inspection_log_enumerationRequest) {
            var request = new SoapRequest(Prefix, "destroy_security_communication_inspection_log_enumeration", @namespace, UserToken.token);
            request.addParam(Prefix, @namespace, "enumeration", destroy_security_communication_inspection_log_enumerationRequest.enumeration);
            return (destroy_security_communication_inspection_log_enumerationResponse)Invoke(request, typeof(destroy_security_communication_inspection_log_enumerationResponse));
        }
    }
}
