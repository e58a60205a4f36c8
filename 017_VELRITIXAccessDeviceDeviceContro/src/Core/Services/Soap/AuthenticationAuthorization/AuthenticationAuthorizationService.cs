namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization {
    using System.Xml.Serialization;
    using System.ServiceModel;
    using System.Xml;
    using System;
    using System.ServiceModel.Channels;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AuthenticationAuthorizationService : VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapClientService, IAuthenticationAuthorizationService {
        
        public const string @namespace = "http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization";
        
        private const string nsPrefix = "ns1";
        
        private USERTOKEN_ENTRY usertokenField;
        
        public USERTOKEN_ENTRY UserToken {
            get {
                return this.usertokenField;
            }
            set {
                this.usertokenField = value;
            }
        }
        
        public AuthenticationAuthorizationService() : 
                base("http://127.0.0.1:9090/ws/km-wsdl/security/authentication_authorization") {
        }
        
        [return: XmlElement("get_service_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
#pragma warning disable 109
        public get_service_informationResponse get_service_information([XmlElement(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")] get_service_informationRequest get_service_informationRequest) {
#pragma warning restore 109
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest srq = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                    "ns1", 
                    "get_service_information", 
                    @namespace);
            
            return ((get_service_informationResponse)(Invoke(srq, typeof(get_service_informationResponse))));
        }
        
        [return: XmlElement("login_systemResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
#pragma warning disable 109
        public login_systemResponse login_system([XmlElement(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")] login_systemRequest login_systemRequest) {
#pragma warning restore 109
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest srq = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                    "ns1", 
                    "login_system", 
                    @namespace);
            srq.addParam("ns1", @namespace, "userid", login_systemRequest.userid);

            if (!String.IsNullOrEmpty(login_systemRequest.password)) {
                srq.addParam("ns1", @namespace, "password", login_systemRequest.password);
            }

            srq.addParam("ns1", @namespace, "authentication_method", login_systemRequest.authentication_method);

            return ((login_systemResponse)(Invoke(srq, typeof(login_systemResponse))));
        }
        
        [return: XmlElement("logout_systemResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
#pragma warning disable 109
        public logout_systemResponse logout_system([XmlElement(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")] logout_systemRequest logout_systemRequest) {
#pragma warning restore 109
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest srq = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                    "ns1", 
                    "logout_system", 
                    @namespace,
                    logout_systemRequest.usertoken.token);
            srq.addParam("ns1", @namespace, "usertoken", logout_systemRequest.usertoken);
            return ((logout_systemResponse)(Invoke(srq, typeof(logout_systemResponse))));
        }
        
        [return: XmlElement("get_authentication_statusResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
#pragma warning disable 109
        public get_authentication_statusResponse get_authentication_status([XmlElement(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")] get_authentication_statusRequest get_authentication_statusRequest) {
#pragma warning restore 109
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest srq = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                    "ns1", 
                    "get_authentication_status", 
                    @namespace);

            return ((get_authentication_statusResponse)(Invoke(srq, typeof(get_authentication_statusResponse))));
        }
        
        [return: XmlElement("get_user_informationResponse", Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
#pragma warning disable 109
        public get_user_informationResponse get_user_information([XmlElement(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")] get_user_informationRequest get_user_informationRequest) {
#pragma warning restore 109
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest srq = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                    "ns1", 
                    "get_user_information", 
                    @namespace);
            srq.addParam("ns1", @namespace, "usertoken", get_user_informationRequest.usertoken);
            return ((get_user_informationResponse)(Invoke(srq, typeof(get_user_informationResponse))));
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    [XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization", IsNullable=false)]
    public class get_service_informationRequest {
    }
    
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("svcutil", "3.0.4506.2152")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public class POWER_USER_AUTHORITY_ENTRY {

        private PERMIT_PROHIBIT_TYPE power_user_authority_1Field;

        private bool power_user_authority_1FieldSpecified;

        private PERMIT_PROHIBIT_TYPE power_user_authority_2Field;

        private bool power_user_authority_2FieldSpecified;

        private PERMIT_PROHIBIT_TYPE power_user_authority_3Field;

        private bool power_user_authority_3FieldSpecified;

        private PERMIT_PROHIBIT_TYPE power_user_authority_4Field;

        private bool power_user_authority_4FieldSpecified;

        private PERMIT_PROHIBIT_TYPE power_user_authority_5Field;

        private bool power_user_authority_5FieldSpecified;

        private PERMIT_PROHIBIT_TYPE power_user_authority_6Field;

        private bool power_user_authority_6FieldSpecified;

        [XmlElement(Order=0)]
        public PERMIT_PROHIBIT_TYPE power_user_authority_1 {
            get {
                return this.power_user_authority_1Field;
            }
            set {
                this.power_user_authority_1Field = value;
            }
        }

        [XmlIgnore()]
        public bool power_user_authority_1Specified {
            get {
                return this.power_user_authority_1FieldSpecified;
            }
            set {
                this.power_user_authority_1FieldSpecified = value;
            }
        }

        [XmlElement(Order=1)]
        public PERMIT_PROHIBIT_TYPE power_user_authority_2 {
            get {
                return this.power_user_authority_2Field;
            }
            set {
                this.power_user_authority_2Field = value;
            }
        }

        [XmlIgnore()]
        public bool power_user_authority_2Specified {
            get {
                return this.power_user_authority_2FieldSpecified;
            }
            set {
                this.power_user_authority_2FieldSpecified = value;
            }
        }

        [XmlElement(Order=2)]
        public PERMIT_PROHIBIT_TYPE power_user_authority_3 {
            get {
                return this.power_user_authority_3Field;
            }
            set {
                this.power_user_authority_3Field = value;
            }
        }

        [XmlIgnore()]
        public bool power_user_authority_3Specified {
            get {
                return this.power_user_authority_3FieldSpecified;
            }
            set {
                this.power_user_authority_3FieldSpecified = value;
            }
        }

        [XmlElement(Order=3)]
        public PERMIT_PROHIBIT_TYPE power_user_authority_4 {
            get {
                return this.power_user_authority_4Field;
            }
            set {
                this.power_user_authority_4Field = value;
            }
        }

        [XmlIgnore()]
        public bool power_user_authority_4Specified {
            get {
                return this.power_user_authority_4FieldSpecified;
            }
            set {
                this.power_user_authority_4FieldSpecified = value;
            }
        }

        [XmlElement(Order=4)]
        public PERMIT_PROHIBIT_TYPE power_user_authority_5 {
            get {
                return this.power_user_authority_5Field;
            }
            set {
                this.power_user_authority_5Field = value;
            }
        }

        [XmlIgnore()]
        public bool power_user_authority_5Specified {
            get {
                return this.power_user_authority_5FieldSpecified;
            }
            set {
                this.power_user_authority_5FieldSpecified = value;
            }
        }

        [XmlElement(Order=5)]
        public PERMIT_PROHIBIT_TYPE power_user_authority_6 {
            get {
                return this.power_user_authority_6Field;
            }
            set {
                this.power_user_authority_6Field = value;
            }
        }

        [XmlIgnore()]
        public bool power_user_authority_6Specified {
            get {
                return this.power_user_authority_6FieldSpecified;
            }
            set {
                this.power_user_authority_6FieldSpecified = value;
            }
        }
    }
    
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public class DATE_TIME_ENTRY {
        
        private int secondField;
        
        private int minuteField;
        
        private int hourField;
        
        private int dayField;
        
        private int monthField;
        
        private int yearField;
        
        private int wdayField;
        
        private int ydayField;
        
        private int is_dstField;
        
        private int time_zoneField;
        
        public int second {
            get {
                return this.secondField;
            }
            set {
                this.secondField = value;
            }
        }
        
        public int minute {
            get {
                return this.minuteField;
            }
            set {
                this.minuteField = value;
            }
        }
        
        public int hour {
            get {
                return this.hourField;
            }
            set {
                this.hourField = value;
            }
        }
        
        public int day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }
        
        public int month {
            get {
                return this.monthField;
            }
            set {
                this.monthField = value;
            }
        }
        
        public int year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        public int wday {
            get {
                return this.wdayField;
            }
            set {
                this.wdayField = value;
            }
        }
        
        public int yday {
            get {
                return this.ydayField;
            }
            set {
                this.ydayField = value;
            }
        }
        
        public int is_dst {
            get {
                return this.is_dstField;
            }
            set {
                this.is_dstField = value;
            }
        }
        
        public int time_zone {
            get {
                return this.time_zoneField;
            }
            set {
                this.time_zoneField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public class JOB_AUTHORIZATION_ENTRY {
        
        private PERMIT_PROHIBIT_TYPE print_restriction_black_and_whiteField;

        private bool print_restriction_black_and_whiteFieldSpecified;

        private PERMIT_PROHIBIT_TYPE print_restriction_full_colorField;

        private bool print_restriction_full_colorFieldSpecified;

        private PERMIT_PROHIBIT_TYPE copy_restriction_black_and_whiteField;

        private bool copy_restriction_black_and_whiteFieldSpecified;

        private PERMIT_PROHIBIT_TYPE copy_restriction_single_colorField;

        private bool copy_restriction_single_colorFieldSpecified;

        private PERMIT_PROHIBIT_TYPE copy_restriction_full_colorField;

        private bool copy_restriction_full_colorFieldSpecified;

        private PERMIT_PROHIBIT_TYPE send_restrictionField;

        private bool send_restrictionFieldSpecified;

        private PERMIT_PROHIBIT_TYPE fax_send_restrictionField;

        private bool fax_send_restrictionFieldSpecified;

        private PERMIT_PROHIBIT_TYPE storing_restriction_in_boxField;

        private bool storing_restriction_in_boxFieldSpecified;

        private PERMIT_PROHIBIT_TYPE storing_restriction_in_memoryField;

        private bool storing_restriction_in_memoryFieldSpecified;

        private DUPLEX_PERMIT_PROHIBIT_TYPE copy_print_duplexField;

        private bool copy_print_duplexFieldSpecified;

        private COMBINE_PERMIT_PROHIBIT_TYPE copy_print_combineField;

        private bool copy_print_combineFieldSpecified;

        private ECOPRINT_PERMIT_PROHIBIT_TYPE copy_print_ecoprintField;

        private bool copy_print_ecoprintFieldSpecified;

        public PERMIT_PROHIBIT_TYPE print_restriction_black_and_white {
            get {
                return this.print_restriction_black_and_whiteField;
            }
            set {
                this.print_restriction_black_and_whiteField = value;
            }
        }

        [XmlIgnore()]
        public bool print_restriction_black_and_whiteSpecified {
            get {
                return this.print_restriction_black_and_whiteFieldSpecified;
            }
            set {
                this.print_restriction_black_and_whiteFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE print_restriction_full_color {
            get {
                return this.print_restriction_full_colorField;
            }
            set {
                this.print_restriction_full_colorField = value;
            }
        }

        [XmlIgnore()]
        public bool print_restriction_full_colorSpecified {
            get {
                return this.print_restriction_full_colorFieldSpecified;
            }
            set {
                this.print_restriction_full_colorFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE copy_restriction_black_and_white {
            get {
                return this.copy_restriction_black_and_whiteField;
            }
            set {
                this.copy_restriction_black_and_whiteField = value;
            }
        }

        [XmlIgnore()]
        public bool copy_restriction_black_and_whiteSpecified {
            get {
                return this.copy_restriction_black_and_whiteFieldSpecified;
            }
            set {
                this.copy_restriction_black_and_whiteFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE copy_restriction_single_color {
            get {
                return this.copy_restriction_single_colorField;
            }
            set {
                this.copy_restriction_single_colorField = value;
            }
        }

        [XmlIgnore()]
        public bool copy_restriction_single_colorSpecified {
            get {
                return this.copy_restriction_single_colorFieldSpecified;
            }
            set {
                this.copy_restriction_single_colorFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE copy_restriction_full_color {
            get {
                return this.copy_restriction_full_colorField;
            }
            set {
                this.copy_restriction_full_colorField = value;
            }
        }

        [XmlIgnore()]
        public bool copy_restriction_full_colorSpecified {
            get {
                return this.copy_restriction_full_colorFieldSpecified;
            }
            set {
                this.copy_restriction_full_colorFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE send_restriction {
            get {
                return this.send_restrictionField;
            }
            set {
                this.send_restrictionField = value;
            }
        }

        [XmlIgnore()]
        public bool send_restrictionSpecified {
            get {
                return this.send_restrictionFieldSpecified;
            }
            set {
                this.send_restrictionFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE fax_send_restriction {
            get {
                return this.fax_send_restrictionField;
            }
            set {
                this.fax_send_restrictionField = value;
            }
        }

        [XmlIgnore()]
        public bool fax_send_restrictionSpecified {
            get {
                return this.fax_send_restrictionFieldSpecified;
            }
            set {
                this.fax_send_restrictionFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE storing_restriction_in_box {
            get {
                return this.storing_restriction_in_boxField;
            }
            set {
                this.storing_restriction_in_boxField = value;
            }
        }

        [XmlIgnore()]
        public bool storing_restriction_in_boxSpecified {
            get {
                return this.storing_restriction_in_boxFieldSpecified;
            }
            set {
                this.storing_restriction_in_boxFieldSpecified = value;
            }
        }

        public PERMIT_PROHIBIT_TYPE storing_restriction_in_memory {
            get {
                return this.storing_restriction_in_memoryField;
            }
            set {
                this.storing_restriction_in_memoryField = value;
            }
        }

        [XmlIgnore()]
        public bool storing_restriction_in_memorySpecified {
            get {
                return this.storing_restriction_in_memoryFieldSpecified;
            }
            set {
                this.storing_restriction_in_memoryFieldSpecified = value;
            }
        }

        public DUPLEX_PERMIT_PROHIBIT_TYPE copy_print_duplex {
            get {
                return this.copy_print_duplexField;
            }
            set {
                this.copy_print_duplexField = value;
            }
        }

        [XmlIgnore()]
        public bool copy_print_duplexSpecified {
            get {
                return this.copy_print_duplexFieldSpecified;
            }
            set {
                this.copy_print_duplexFieldSpecified = value;
            }
        }

        public COMBINE_PERMIT_PROHIBIT_TYPE copy_print_combine {
            get {
                return this.copy_print_combineField;
            }
            set {
                this.copy_print_combineField = value;
            }
        }

        [XmlIgnore()]
        public bool copy_print_combineSpecified {
            get {
                return this.copy_print_combineFieldSpecified;
            }
            set {
                this.copy_print_combineFieldSpecified = value;
            }
        }

        public ECOPRINT_PERMIT_PROHIBIT_TYPE copy_print_ecoprint {
            get {
                return this.copy_print_ecoprintField;
            }
            set {
                this.copy_print_ecoprintField = value;
            }
        }

        [XmlIgnore()]
        public bool copy_print_ecoprintSpecified {
            get {
                return this.copy_print_ecoprintFieldSpecified;
            }
            set {
                this.copy_print_ecoprintFieldSpecified = value;
            }
        }
    }
    
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public class USER_INFORMATION_ENTRY {

        private POWER_USER_AUTHORITY_ENTRY power_userField;

        private ACCESS_LEVEL_TYPE access_levelField;

        private string user_nameField;

        private string email_addressField;

        private JOB_AUTHORIZATION_ENTRY job_authorizationField;

        private DATE_TIME_ENTRY password_registration_timeField;

        private int password_validityField;

        private bool password_validityFieldSpecified;

        public POWER_USER_AUTHORITY_ENTRY power_user_authority {
            get {
                return this.power_userField;
            }
            set {
                this.power_userField = value;
            }
        }

        public ACCESS_LEVEL_TYPE access_level {
            get {
                return this.access_levelField;
            }
            set {
                this.access_levelField = value;
            }
        }

        public string user_name {
            get {
                return this.user_nameField;
            }
            set {
                this.user_nameField = value;
            }
        }

        public string email_address {
            get {
                return this.email_addressField;
            }
            set {
                this.email_addressField = value;
            }
        }

        public JOB_AUTHORIZATION_ENTRY job_authorization {
            get {
                return this.job_authorizationField;
            }
            set {
                this.job_authorizationField = value;
            }
        }

        public DATE_TIME_ENTRY password_registration_time {
            get {
                return this.password_registration_timeField;
            }
            set {
                this.password_registration_timeField = value;
            }
        }

        public int password_validity {
            get {
                return this.password_validityField;
            }
            set {
                this.password_validityField = value;
            }
        }

        [XmlIgnore()]
        public bool password_validitySpecified {
            get {
                return this.password_validityFieldSpecified;
            }
            set {
                this.password_validityFieldSpecified = value;
            }
        }
    }
    
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public class PASSWORD_RANDOMNESS_ENTRY {

        private ON_OFF_TYPE policy_1Field;

        private bool policy_1FieldSpecified;

        private PASSWORD_RANDOMNESS_TYPE policy_2Field;

        private bool policy_2FieldSpecified;

        private PASSWORD_RANDOMNESS_TYPE policy_3Field;

        private bool policy_3FieldSpecified;

        private PASSWORD_RANDOMNESS_TYPE policy_4Field;

        private bool policy_4FieldSpecified;

        private PASSWORD_RANDOMNESS_TYPE policy_5Field;

        private bool policy_5FieldSpecified;

        public ON_OFF_TYPE policy_1 {
            get {
                return this.policy_1Field;
            }
            set {
                this.policy_1Field = value;
            }
        }

        [XmlIgnore()]
        public bool policy_1Specified {
            get {
                return this.policy_1FieldSpecified;
            }
            set {
                this.policy_1FieldSpecified = value;
            }
        }

        public PASSWORD_RANDOMNESS_TYPE policy_2 {
            get {
                return this.policy_2Field;
            }
            set {
                this.policy_2Field = value;
            }
        }

        [XmlIgnore()]
        public bool policy_2Specified {
            get {
                return this.policy_2FieldSpecified;
            }
            set {
                this.policy_2FieldSpecified = value;
            }
        }

        public PASSWORD_RANDOMNESS_TYPE policy_3 {
            get {
                return this.policy_3Field;
            }
            set {
                this.policy_3Field = value;
            }
        }

        [XmlIgnore()]
        public bool policy_3Specified {
            get {
                return this.policy_3FieldSpecified;
            }
            set {
                this.policy_3FieldSpecified = value;
            }
        }

        public PASSWORD_RANDOMNESS_TYPE policy_4 {
            get {
                return this.policy_4Field;
            }
            set {
                this.policy_4Field = value;
            }
        }

        [XmlIgnore()]
        public bool policy_4Specified {
            get {
                return this.policy_4FieldSpecified;
            }
            set {
                this.policy_4FieldSpecified = value;
            }
        }

        public PASSWORD_RANDOMNESS_TYPE policy_5 {
            get {
                return this.policy_5Field;
            }
            set {
                this.policy_5Field = value;
            }
        }

        [XmlIgnore()]
        public bool policy_5Specified {
            get {
                return this.policy_5FieldSpecified;
            }
            set {
                this.policy_5FieldSpecified = value;
            }
        }
    }
    
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public class PASSWORD_POLICY_ENTRY {
        
        private ON_OFF_TYPE enableField;
        
        private int password_lengthField;
        
        private bool password_lengthFieldSpecified;
        
        private PASSWORD_RANDOMNESS_ENTRY password_randomnessField;
        
        public ON_OFF_TYPE enable {
            get {
                return this.enableField;
            }
            set {
                this.enableField = value;
            }
        }
        
        public int password_length {
            get {
                return this.password_lengthField;
            }
            set {
                this.password_lengthField = value;
            }
        }
        
        [XmlIgnore()]
        public bool password_lengthSpecified {
            get {
                return this.password_lengthFieldSpecified;
            }
            set {
                this.password_lengthFieldSpecified = value;
            }
        }
        
        public PASSWORD_RANDOMNESS_ENTRY password_randomness {
            get {
                return this.password_randomnessField;
            }
            set {
                this.password_randomnessField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    public class USERTOKEN_ENTRY {
        
        private ENCODE_TYPE encodeField;
        
        private string tokenField;
        
        public ENCODE_TYPE encode {
            get {
                return this.encodeField;
            }
            set {
                this.encodeField = value;
            }
        }
        
        public string token {
            get {
                return this.tokenField;
            }
            set {
                this.tokenField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    [XmlRoot(Namespace="", IsNullable=false)]
    public class get_service_informationResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        private string informationField;
        
        private string versionField;
        
        private string release_dateField;
        
        private string model_nameField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
        
        public string information {
            get {
                return this.informationField;
            }
            set {
                this.informationField = value;
            }
        }
        
        public string version {
            get {
                return this.versionField;
            }
            set {
                this.versionField = value;
            }
        }
        
        public string release_date {
            get {
                return this.release_dateField;
            }
            set {
                this.release_dateField = value;
            }
        }
        
        public string model_name {
            get {
                return this.model_nameField;
            }
            set {
                this.model_nameField = value;
            }
        }

        /// <remarks/>
        public int chain_id { get; set; }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    [XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization", IsNullable=false)]
    public class login_systemRequest {
        
        private string useridField;
        
        private string passwordField;

        private AUTHENTICATION_TYPE authentication_methodField;

        private bool authentication_methodFieldSpecified;

        public string userid {
            get {
                return this.useridField;
            }
            set {
                this.useridField = value;
            }
        }

        public string password {
            get {
                return this.passwordField;
            }
            set {
                this.passwordField = value;
            }
        }

        public AUTHENTICATION_TYPE authentication_method {
            get {
                return this.authentication_methodField;
            }
            set {
                this.authentication_methodField = value;
            }
        }

        [XmlIgnore()]
        public bool authentication_methodSpecified {
            get {
                return this.authentication_methodFieldSpecified;
            }
            set {
                this.authentication_methodFieldSpecified = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    [XmlRoot(Namespace="", IsNullable=false)]
    public class login_systemResponse {
        
        private USERTOKEN_ENTRY usertokenField;
        
        private RESULT_CODE_TYPE resultField;
        
        public USERTOKEN_ENTRY usertoken {
            get {
                return this.usertokenField;
            }
            set {
                this.usertokenField = value;
            }
        }
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    [XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization", IsNullable=false)]
    public class logout_systemRequest {
        
        private USERTOKEN_ENTRY usertokenField;
        
        public USERTOKEN_ENTRY usertoken {
            get {
                return this.usertokenField;
            }
            set {
                this.usertokenField = value;
            }
        }
    }
    
    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    [XmlRoot(Namespace="", IsNullable=false)]
    public class logout_systemResponse {
        
        private RESULT_CODE_TYPE resultField;
        
        public RESULT_CODE_TYPE result {
            get {
                return this.resultField;
            }
            set {
                this.resultField = value;
            }
        }
    }

    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization")]
    [XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/security/authentication_authorization", IsNullable=false)]
    public class get_authentication_statusRequest {
    }
}
