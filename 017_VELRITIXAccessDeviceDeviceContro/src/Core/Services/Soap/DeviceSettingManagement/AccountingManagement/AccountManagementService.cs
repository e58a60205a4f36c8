namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceSettingManagement.AccountingManagement {
    using System.Diagnostics;
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.1")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class AccountManagementService : VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapClientService, IAccountManagementService {

        public const string @namespace = "http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management";

        private const string NamespacePrefix = "ns1";

        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY userTokenField;

        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY UserToken
        {
            get
            {
                return this.userTokenField;
            }
            set
            {
                this.userTokenField = value;
            }
        }
        public AccountManagementService() : 
                base("http://127.0.0.1:9090/ws/km-wsdl/setting/account_management") {
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_service_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] get_service_informationRequest get_service_informationRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "get_service_information",
                @namespace,
                UserToken.token);
            return ((get_service_informationResponse)(this.Invoke(request, typeof(get_service_informationResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("set_account_configurationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public set_account_configurationResponse set_account_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] set_account_configurationRequest set_account_configurationRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "set_account_configuration",
                @namespace,
                UserToken.token);
            request.addParam(NamespacePrefix, @namespace, "account_management", set_account_configurationRequest.account_management);
            return ((set_account_configurationResponse)(this.Invoke(request, typeof(set_account_configurationResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_account_configurationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public get_account_configurationResponse get_account_configuration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] get_account_configurationRequest get_account_configurationRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "get_account_configuration",
                @namespace,
                UserToken.token);
            return ((get_account_configurationResponse)(this.Invoke(request, typeof(get_account_configurationResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("add_account_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public add_account_informationResponse add_account_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] [System.Xml.Serialization.XmlArrayItemAttribute("account_information", IsNullable=false)] ACCOUNT_INFORMATION_ENTRY[] add_account_informationRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "add_account_information",
                @namespace,
                UserToken.token);
            foreach (ACCOUNT_INFORMATION_ENTRY p in add_account_informationRequest) { request.addParam(NamespacePrefix, @namespace, "account_information", p); }
            return ((add_account_informationResponse)(this.Invoke(request, typeof(add_account_informationResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("update_account_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public update_account_informationResponse update_account_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] [System.Xml.Serialization.XmlArrayItemAttribute("account_information", IsNullable=false)] ACCOUNT_INFORMATION_ENTRY[] update_account_informationRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "update_account_information",
                @namespace,
                UserToken.token);
            foreach (ACCOUNT_INFORMATION_ENTRY p in update_account_informationRequest) { request.addParam(NamespacePrefix, @namespace, "account_information", p); }
            return ((update_account_informationResponse)(this.Invoke(request, typeof(update_account_informationResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("delete_account_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public delete_account_informationResponse delete_account_information([System.Xml.Serialization.XmlArrayAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] [System.Xml.Serialization.XmlArrayItemAttribute("code", IsNullable=false)] string[] delete_account_informationRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "delete_account_information",
                @namespace,
                UserToken.token);
            foreach (string p in delete_account_informationRequest) { request.addParam(NamespacePrefix, @namespace, "code", p); }
            return ((delete_account_informationResponse)(this.Invoke(request, typeof(delete_account_informationResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("search_account_information_by_codeResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public search_account_information_by_codeResponse search_account_information_by_code([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] search_account_information_by_codeRequest search_account_information_by_codeRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "search_account_information_by_code",
                @namespace,
                UserToken.token);
            request.addParam(NamespacePrefix, @namespace, "code", search_account_information_by_codeRequest.code);
            return ((search_account_information_by_codeResponse)(this.Invoke(request, typeof(search_account_information_by_codeResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("search_account_information_by_nameResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public search_account_information_by_nameResponse search_account_information_by_name([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] search_account_information_by_nameRequest search_account_information_by_nameRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "search_account_information_by_name",
                @namespace,
                UserToken.token);
            request.addParam(NamespacePrefix, @namespace, "name", search_account_information_by_nameRequest.name);
            return ((search_account_information_by_nameResponse)(this.Invoke(request, typeof(search_account_information_by_nameResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_account_information_countResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public get_account_information_countResponse get_account_information_count([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] get_account_information_countRequest get_account_information_countRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "get_account_information_count",
                @namespace,
                UserToken.token);
            return ((get_account_information_countResponse)(this.Invoke(request, typeof(get_account_information_countResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("create_account_information_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public create_account_information_enumerationResponse create_account_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] create_account_information_enumerationRequest create_account_information_enumerationRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "create_account_information_enumeration",
                @namespace,
                UserToken.token);
            request.addParam(NamespacePrefix, @namespace, "number", create_account_information_enumerationRequest.number);
            return ((create_account_information_enumerationResponse)(this.Invoke(request, typeof(create_account_information_enumerationResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_account_information_listResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public get_account_information_listResponse get_account_information_list([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] get_account_information_listRequest get_account_information_listRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "get_account_information_list",
                @namespace,
                UserToken.token);
            request.addParam(NamespacePrefix, @namespace, "enumeration", get_account_information_listRequest.enumeration);
            return ((get_account_information_listResponse)(this.Invoke(request, typeof(get_account_information_listResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("destroy_account_information_enumerationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public destroy_account_information_enumerationResponse destroy_account_information_enumeration([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] destroy_account_information_enumerationRequest destroy_account_information_enumerationRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "destroy_account_information_enumeration",
                @namespace,
                UserToken.token);
            request.addParam(NamespacePrefix, @namespace, "enumeration", destroy_account_information_enumerationRequest.enumeration);
            return ((destroy_account_information_enumerationResponse)(this.Invoke(request, typeof(destroy_account_information_enumerationResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("get_counterResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public get_counterResponse get_counter([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] get_counterRequest get_counterRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "get_counter",
                @namespace,
                UserToken.token);
            request.addParam(NamespacePrefix, @namespace, "code", get_counterRequest.code);
            return ((get_counterResponse)(this.Invoke(request, typeof(get_counterResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("clear_counterResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public clear_counterResponse clear_counter([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] clear_counterRequest clear_counterRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "clear_counter",
                @namespace,
                UserToken.token);
            request.addParam(NamespacePrefix, @namespace, "code", clear_counterRequest.code);
            return ((clear_counterResponse)(this.Invoke(request, typeof(clear_counterResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("clear_all_counterResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public clear_all_counterResponse clear_all_counter([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] clear_all_counterRequest clear_all_counterRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "clear_all_counter",
                @namespace,
                UserToken.token);
            return ((clear_all_counterResponse)(this.Invoke(request, typeof(clear_all_counterResponse))));
        }
        
        [return: System.Xml.Serialization.XmlElementAttribute("delete_all_account_informationResponse", Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
        public delete_all_account_informationResponse delete_all_account_information([System.Xml.Serialization.XmlElementAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")] delete_all_account_informationRequest delete_all_account_informationRequest) {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest request = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(
                NamespacePrefix, 
                "delete_all_account_information",
                @namespace,
                UserToken.token);
            return ((delete_all_account_informationResponse)(this.Invoke(request, typeof(delete_all_account_informationResponse))));
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management", IsNullable=false)]
    public class get_service_informationRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public class ACCOUNT_COUNTER_ENTRY {
        
        private uint countField;
        
        private COUNTER_KIND_TYPE kindField;

        private bool kindFieldSpecified;

        private COUNTER_UNIT_TYPE unitField;

        private bool unitFieldSpecified;

        public uint count
        {
            get
            {
                return this.countField;
            }
            set
            {
                this.countField = value;
            }
        }
        
        public COUNTER_KIND_TYPE kind
        {
            get
            {
                return this.kindField;
            }
            set
            {
                this.kindField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool kindSpecified
        {
            get
            {
                return this.kindFieldSpecified;
            }
            set
            {
                this.kindFieldSpecified = value;
            }
        }
        
        public COUNTER_UNIT_TYPE unit
        {
            get
            {
                return this.unitField;
            }
            set
            {
                this.unitField = value;
            }
        }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool unitSpecified
        {
            get
            {
                return this.unitFieldSpecified;
            }
            set
            {
                this.unitFieldSpecified = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public class ACCOUNT_ERROR_INFORMATION_ENTRY {
        
        private ACCOUNT_GROUP_ENTRY groupField;
        
        private RESULT_CODE_TYPE resultField;
        
        public ACCOUNT_GROUP_ENTRY group
        {
            get
            {
                return this.groupField;
            }
            set
            {
                this.groupField = value;
            }
        }
        
        public RESULT_CODE_TYPE result
        {
            get
            {
                return this.resultField;
            }
            set
            {
                this.resultField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public class ACCOUNT_GROUP_ENTRY {
        
        private string nameField;

        private string furiganaField;

        private string codeField;

        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
            }
        }
        
        public string furigana
        {
            get
            {
                return this.furiganaField;
            }
            set
            {
                this.furiganaField = value;
            }
        }
        
        public string code
        {
            get
            {
                return this.codeField;
            }
            set
            {
                this.codeField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public class RESTRICTION_SETTING_ENTRY {
        
        private COUNTER_KIND_TYPE kindField;
        
        private LIMIT_TYPE modeField;
        
        private uint countField;

        public COUNTER_KIND_TYPE kind
        {
            get
            {
                return this.kindField;
            }
            set
            {
                this.kindField = value;
            }
        }
        
        public LIMIT_TYPE mode
        {
            get
            {
                return this.modeField;
            }
            set
            {
                this.modeField = value;
            }
        }
        
        public uint count
        {
            get
            {
                return this.countField;
            }
            set
            {
                this.countField = value;
            }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public class ACCOUNT_RESTRICTION_SETTING_ENTRY {
        
        private LIMIT_FAX_PORT_TYPE limit_fax_portField;

        private bool limit_fax_portFieldSpecified;

        private RESTRICTION_SETTING_ENTRY[] limit_settingField;

        public LIMIT_FAX_PORT_TYPE limit_fax_port
        {
            get
            {
                return this.limit_fax_portField;
            }
            set
            {
                this.limit_fax_portField = value;
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool limit_fax_portSpecified
        {
            get
            {
                return this.limit_fax_portFieldSpecified;
            }
            set
            {
                this.limit_fax_portFieldSpecified = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("limit_setting")]
        public RESTRICTION_SETTING_ENTRY[] limit_setting
        {
            get
            {
                return this.limit_settingField;
            }
            set
            {
                this.limit_settingField = value;
            }
        }
    }
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.jalrovikmita.com/ws/km-wsdl/setting/account_management")]
    public class ACCOUNT_INFORMATION_ENTRY {
        
        private ACCOUNT_GROUP_ENTRY groupField;
        
        private ACCOUNT_RESTRICTION_SETTING_ENTRY limitField;
        
        public ACCOUNT_GROUP_ENTRY group
        {
            get
            {
                return this.groupField;
            }
            set
            {
                this.groupField = value;
            }
        }
        
        public ACCOUNT_RESTRICTION_SETTING_ENTRY limit
        {
            get
            {
                return this.limitField;
            }
            set
            {
                this.limitField = value;
            }
        }
    }
}
