namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public sealed class CertificateManagementService : Adaptors.Soap.SoapClientService, ICertificateManagementService
    {
        public const string @namespace = "http://www.cydalio.com/ws/km-wsdl/setting/certificate_management";
        private const string ns = "ns1";

        public AuthenticationAuthorization.USERTOKEN_ENTRY UserToken { get => userToken; set => userToken = value; }
        private AuthenticationAuthorization.USERTOKEN_ENTRY userToken = new AuthenticationAuthorization.USERTOKEN_ENTRY();

        public CertificateManagementService() : base("http://localhost/ws/km-wsdl/setting/certificate_management")
        {
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace = @namespace)]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace=@namespace)] get_service_informationRequest get_service_informationRequest)
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "get_service_information", @namespace, UserToken.token);

            return (get_service_informationResponse)Invoke(request, typeof(get_service_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_device_certificate_statusResponse", Namespace = @namespace)]
        public get_device_certificate_statusResponse get_device_certificate_status([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] get_device_certificate_statusRequest get_device_certificate_statusRequest)
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "get_device_certificate_status", @namespace, UserToken.token);

            return (get_device_certificate_statusResponse)Invoke(request, typeof(get_device_certificate_statusResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("assign_device_certificate_to_protocolResponse", Namespace = @namespace)]
        public assign_device_certificate_to_protocolResponse assign_device_certificate_to_protocol([System.Xml.Serialization.XmlArrayAttribute(Namespace = @namespace)] [System.Xml.Serialization.XmlArrayItemAttribute("information", IsNullable = false)] CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY[] assign_device_certificate_to_protocolRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "assign_device_certificate_to_protocol", @namespace, UserToken.token);

            for (int i = 0; i < assign_device_certificate_to_protocolRequest.Length; i++)
                request.addParam(ns, @namespace, "information", assign_device_certificate_to_protocolRequest.GetValue(i));

            return (assign_device_certificate_to_protocolResponse)Invoke(request, typeof(assign_device_certificate_to_protocolResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_self_certificateResponse", Namespace = @namespace)]
        public create_self_certificateResponse create_self_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] create_self_certificateRequest create_self_certificateRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "create_self_certificate", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "information", create_self_certificateRequest.information);
            request.addParam(ns, @namespace, "installation_area", create_self_certificateRequest.installation_area);

            return (create_self_certificateResponse)Invoke(request, typeof(create_self_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("update_self_certificateResponse", Namespace = @namespace)]
        public update_self_certificateResponse update_self_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] update_self_certificateRequest update_self_certificateRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "update_self_certificate", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "expiration", update_self_certificateRequest.expiration);
            request.addParam(ns, @namespace, "installation_area", update_self_certificateRequest.installation_area);

            return (update_self_certificateResponse)Invoke(request, typeof(update_self_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("export_self_certificateResponse", Namespace = @namespace)]
        public export_self_certificateResponse export_self_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] export_self_certificateRequest export_self_certificateRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "export_self_certificate", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "installation_area", export_self_certificateRequest.installation_area);

            return (export_self_certificateResponse)Invoke(request, typeof(export_self_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_self_certificateResponse", Namespace = @namespace)]
        public delete_self_certificateResponse delete_self_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] delete_self_certificateRequest delete_self_certificateRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "delete_self_certificate", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "installation_area", delete_self_certificateRequest.installation_area); 

            return (delete_self_certificateResponse)Invoke(request, typeof(delete_self_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("import_ca_issued_certificateResponse", Namespace = @namespace)]
        public import_ca_issued_certificateResponse import_ca_issued_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] import_ca_issued_certificateRequest import_ca_issued_certificateRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "import_ca_issued_certificate", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "data", import_ca_issued_certificateRequest.data);
            request.addParam(ns, @namespace, "installation_area", import_ca_issued_certificateRequest.installation_area);
            request.addParam(ns, @namespace, "password", import_ca_issued_certificateRequest.password);

            return (import_ca_issued_certificateResponse)Invoke(request, typeof(import_ca_issued_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_ca_issued_certificateResponse", Namespace = @namespace)]
        public delete_ca_issued_certificateResponse delete_ca_issued_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] delete_ca_issued_certificateRequest delete_ca_issued_certificateRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "delete_ca_issued_certificate", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "installation_area", delete_ca_issued_certificateRequest.installation_area);

            return (delete_ca_issued_certificateResponse)Invoke(request, typeof(delete_ca_issued_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_ca_issued_certificate_view_dataResponse", Namespace = @namespace)]
        public get_ca_issued_certificate_view_dataResponse get_ca_issued_certificate_view_data([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] get_ca_issued_certificate_view_dataRequest get_ca_issued_certificate_view_dataRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "get_ca_issued_certificate_view_data", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "installation_area", get_ca_issued_certificate_view_dataRequest.installation_area);

            return (get_ca_issued_certificate_view_dataResponse)Invoke(request, typeof(get_ca_issued_certificate_view_dataResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_root_certificate_statusResponse", Namespace = @namespace)]
        public get_root_certificate_statusResponse get_root_certificate_status([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] get_root_certificate_statusRequest get_root_certificate_statusRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "get_root_certificate_status", @namespace, UserToken.token);

            return (get_root_certificate_statusResponse)Invoke(request, typeof(get_root_certificate_statusResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("import_root_certificateResponse", Namespace = @namespace)]
        public import_root_certificateResponse import_root_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] import_root_certificateRequest import_root_certificateRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "import_root_certificate", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "data", import_root_certificateRequest.data);
            request.addParam(ns, @namespace, "installation_area", import_root_certificateRequest.installation_area);

            return (import_root_certificateResponse)Invoke(request, typeof(import_root_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_root_certificateResponse", Namespace = @namespace)]
        public delete_root_certificateResponse delete_root_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] delete_root_certificateRequest delete_root_certificateRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "delete_root_certificate", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "installation_area", delete_root_certificateRequest.installation_area);

            return (delete_root_certificateResponse)Invoke(request, typeof(delete_root_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_root_certificate_view_dataResponse", Namespace = @namespace)]
        public get_root_certificate_view_dataResponse get_root_certificate_view_data([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] get_root_certificate_view_dataRequest get_root_certificate_view_dataRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "get_root_certificate_view_data", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "installation_area", get_root_certificate_view_dataRequest.installation_area);

            return (get_root_certificate_view_dataResponse)Invoke(request, typeof(get_root_certificate_view_dataResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("create_csrResponse", Namespace = @namespace)]
        public create_csrResponse create_csr([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] create_csrRequest create_csrRequest)
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "create_csr", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "installation_area", create_csrRequest.installation_area);
            request.addParam(ns, @namespace, "information", create_csrRequest.information);

            return (create_csrResponse)Invoke(request, typeof(create_csrResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("enroll_certificateResponse", Namespace = @namespace)]
        public enroll_certificateResponse enroll_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] enroll_certificateRequest enroll_certificateRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "enroll_certificate", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "installation_area", enroll_certificateRequest.installation_area);
            request.addParam(ns, @namespace, "information", enroll_certificateRequest.information);

            return (enroll_certificateResponse)Invoke(request, typeof(enroll_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("check_revocationResponse", Namespace = @namespace)]
        public check_revocationResponse check_revocation([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] check_revocationRequest check_revocationRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "check_revocation", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "installation_area", check_revocationRequest.installation_area);

            return (check_revocationResponse)Invoke(request, typeof(check_revocationResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("renewal_certificateResponse", Namespace = @namespace)]
        public renewal_certificateResponse renewal_certificate([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] renewal_certificateRequest renewal_certificateRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "renewal_certificate", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "installation_area", renewal_certificateRequest.installation_area);

            return (renewal_certificateResponse)Invoke(request, typeof(renewal_certificateResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("cancel_enrollmentResponse", Namespace = @namespace)]
        public cancel_enrollmentResponse cancel_enrollment([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] cancel_enrollmentRequest cancel_enrollmentRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "cancel_enrollment", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "installation_area", cancel_enrollmentRequest.installation_area);

            return (cancel_enrollmentResponse)Invoke(request, typeof(cancel_enrollmentResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("export_csrResponse", Namespace = @namespace)]
        public export_csrResponse export_csr([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] export_csrRequest export_csrRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "export_csr", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "installation_area", export_csrRequest.installation_area);

            return (export_csrResponse)Invoke(request, typeof(export_csrResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("delete_csrResponse", Namespace = @namespace)]
        public delete_csrResponse delete_csr([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] delete_csrRequest delete_csrRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "delete_csr", @namespace, UserToken.token);

            request.addParam(ns, @namespace, "installation_area", delete_csrRequest.installation_area);

            return (delete_csrResponse)Invoke(request, typeof(delete_csrResponse));
        }

        [return: System.Xml.Serialization.XmlElementAttribute("get_default_certificate_parameterResponse", Namespace = @namespace)]
        public get_default_certificate_parameterResponse get_default_certificate_parameter([System.Xml.Serialization.XmlElementAttribute(Namespace = @namespace)] get_default_certificate_parameterRequest get_default_certificate_parameterRequest) 
        {
            Adaptors.Soap.SoapRequest request = new Adaptors.Soap.SoapRequest(ns, "get_default_certificate_parameter", @namespace, UserToken.token);

            return (get_default_certificate_parameterResponse)Invoke(request, typeof(get_default_certificate_parameterResponse));
        }
    }
}
