namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.CertificationManagement {
    using Soap.DeviceSettingManagement.CertificationManagement;


    /// <remarks/>
    public interface ICertificateManagementService
    {
        /// <remarks/>
        VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY UserToken { get; set; }

        /// <remarks/>
        int Timeout { get; set; }

        /// <remarks/>
        string Url { get; set; }

        /// <remarks/>
        get_service_informationResponse get_service_information(get_service_informationRequest get_service_informationRequest);
        
        /// <remarks/>
        get_device_certificate_statusResponse get_device_certificate_status(get_device_certificate_statusRequest get_device_certificate_statusRequest);
        
        /// <remarks/>
        assign_device_certificate_to_protocolResponse assign_device_certificate_to_protocol(CERTIFICATE_AND_PROTOCOL_COMBINATION_ENTRY[] assign_device_certificate_to_protocolRequest);

        /// <remarks/>
        create_self_certificateResponse create_self_certificate(create_self_certificateRequest create_self_certificateRequest);

        /// <remarks/>
        update_self_certificateResponse update_self_certificate(update_self_certificateRequest update_self_certificateRequest);
        
        /// <remarks/>
        export_self_certificateResponse export_self_certificate(export_self_certificateRequest export_self_certificateRequest);
        
        /// <remarks/>
        delete_self_certificateResponse delete_self_certificate(delete_self_certificateRequest delete_self_certificateRequest);

        /// <remarks/>
        import_ca_issued_certificateResponse import_ca_issued_certificate(import_ca_issued_certificateRequest import_ca_issued_certificateRequest);
        
        /// <remarks/>
        delete_ca_issued_certificateResponse delete_ca_issued_certificate(delete_ca_issued_certificateRequest delete_ca_issued_certificateRequest);
        
        /// <remarks/>
        get_ca_issued_certificate_view_dataResponse get_ca_issued_certificate_view_data(get_ca_issued_certificate_view_dataRequest get_ca_issued_certificate_view_dataRequest);

        /// <remarks/>
        get_root_certificate_statusResponse get_root_certificate_status(get_root_certificate_statusRequest get_root_certificate_statusRequest);
        
        /// <remarks/>
        import_root_certificateResponse import_root_certificate(import_root_certificateRequest import_root_certificateRequest);
        
        /// <remarks/>
        delete_root_certificateResponse delete_root_certificate(delete_root_certificateRequest delete_root_certificateRequest);
        
        /// <remarks/>
        get_root_certificate_view_dataResponse get_root_certificate_view_data(get_root_certificate_view_dataRequest get_root_certificate_view_dataRequest);

        /// <remarks/>
        create_csrResponse create_csr(create_csrRequest request);
        
        /// <remarks/>
        export_csrResponse export_csr(export_csrRequest request);
        
        /// <remarks/>
        delete_csrResponse delete_csr(delete_csrRequest request);

        /// <remarks/>
        enroll_certificateResponse enroll_certificate(enroll_certificateRequest request);
        
        /// <remarks/>
        check_revocationResponse check_revocation(check_revocationRequest request);

        /// <remarks/>
        renewal_certificateResponse renewal_certificate(renewal_certificateRequest request);
        
        /// <remarks/>
        cancel_enrollmentResponse cancel_enrollment(cancel_enrollmentRequest request);
        
        /// <remarks/>
        get_default_certificate_parameterResponse get_default_certificate_parameter(get_default_certificate_parameterRequest get_default_certificate_parameterRequest);
    }
}
