namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public class HypasApplicationManagementService : VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapClientService, IHypasApplicationManagementService
    {
        public const string @namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management";
        private const string prefix = "ns1";
        private VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY userTokenField;

        /// <remarks/>
        public VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.AuthenticationAuthorization.USERTOKEN_ENTRY UserToken
        {
            get
            {
                return userTokenField;
            }
            set
            {
                userTokenField = value;
            }
        }

        public HypasApplicationManagementService() : base("http://127.0.0.1:9090/ws/km-wsdl/extension/hypas_application_management") { }

        [return: System.Xml.Serialization.XmlElement("get_service_informationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
        public get_service_informationResponse get_service_information([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")] get_service_informationRequest get_service_informationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest message = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "get_service_information", @namespace, UserToken.token);

            return (get_service_informationResponse)this.Invoke(message, typeof(get_service_informationResponse));
        }

        [return: System.Xml.Serialization.XmlElement("install_hypas_applicationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
        public install_hypas_applicationResponse install_hypas_application([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")] install_hypas_applicationRequest install_hypas_applicationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest message = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "install_hypas_application", @namespace, UserToken.token);

            message.addParam(prefix, @namespace, "application_data", install_hypas_applicationRequest.application_data);

            return (install_hypas_applicationResponse)this.Invoke(message, typeof(install_hypas_applicationResponse));
        }

        [return: System.Xml.Serialization.XmlElement("check_hypas_application_install_statusResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
        public check_hypas_application_install_statusResponse check_hypas_application_install_status([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")] check_hypas_application_install_statusRequest check_hypas_application_install_statusRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest message = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "check_hypas_application_install_status", @namespace, UserToken.token);

            message.addParam(prefix, @namespace, "id", check_hypas_application_install_statusRequest.id);

            return (check_hypas_application_install_statusResponse)this.Invoke(message, typeof(check_hypas_application_install_statusResponse));
        }

        [return: System.Xml.Serialization.XmlElement("get_hypas_application_countResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
        public get_hypas_application_countResponse get_hypas_application_count([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")] get_hypas_application_countRequest get_hypas_application_countRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest message = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "get_hypas_application_count", @namespace, UserToken.token);

            return (get_hypas_application_countResponse)this.Invoke(message, typeof(get_hypas_application_countResponse));
        }

        [return: System.Xml.Serialization.XmlElement("create_hypas_application_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
        public create_hypas_application_enumerationResponse create_hypas_application_enumeration([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")] create_hypas_application_enumerationRequest create_hypas_application_enumerationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest message = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "create_hypas_application_enumeration", @namespace, UserToken.token);

            message.addParam(prefix, @namespace, "number", create_hypas_application_enumerationRequest.number);

            return (create_hypas_application_enumerationResponse)this.Invoke(message, typeof(create_hypas_application_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElement("get_hypas_application_listResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
        public get_hypas_application_listResponse get_hypas_application_list([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")] get_hypas_application_listRequest get_hypas_application_listRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest message = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "get_hypas_application_list", @namespace, UserToken.token);

            message.addParam(prefix, @namespace, "enumeration", get_hypas_application_listRequest.enumeration);

            return (get_hypas_application_listResponse)this.Invoke(message, typeof(get_hypas_application_listResponse));
        }

        [return: System.Xml.Serialization.XmlElement("destroy_hypas_application_enumerationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
        public destroy_hypas_application_enumerationResponse destroy_hypas_application_enumeration([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")] destroy_hypas_application_enumerationRequest destroy_hypas_application_enumerationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest message = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "destroy_hypas_application_enumeration", @namespace, UserToken.token);

            message.addParam(prefix, @namespace, "enumeration", destroy_hypas_application_enumerationRequest.enumeration);

            return (destroy_hypas_application_enumerationResponse)this.Invoke(message, typeof(destroy_hypas_application_enumerationResponse));
        }

        [return: System.Xml.Serialization.XmlElement("activate_hypas_applicationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
        public activate_hypas_applicationResponse activate_hypas_application([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")] activate_hypas_applicationRequest activate_hypas_applicationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest message = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "activate_hypas_application", @namespace, UserToken.token);

            message.addParam(prefix, @namespace, "application_number", activate_hypas_applicationRequest.application_number);
            message.addParam(prefix, @namespace, "license_type", activate_hypas_applicationRequest.license_type);
            if (!string.IsNullOrWhiteSpace(activate_hypas_applicationRequest.activation_key))
            {
                message.addParam(prefix, @namespace, "activation_key", activate_hypas_applicationRequest.activation_key);
            }
            return (activate_hypas_applicationResponse)this.Invoke(message, typeof(activate_hypas_applicationResponse));
        }

        [return: System.Xml.Serialization.XmlElement("deactivate_hypas_applicationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
        public deactivate_hypas_applicationResponse deactivate_hypas_application([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")] deactivate_hypas_applicationRequest deactivate_hypas_applicationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest message = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "deactivate_hypas_application", @namespace, UserToken.token);

            message.addParam(prefix, @namespace, "application_number", deactivate_hypas_applicationRequest.application_number);

            return (deactivate_hypas_applicationResponse)this.Invoke(message, typeof(deactivate_hypas_applicationResponse));
        }

        [return: System.Xml.Serialization.XmlElement("uninstall_hypas_applicationResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
        public uninstall_hypas_applicationResponse uninstall_hypas_application([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")] uninstall_hypas_applicationRequest uninstall_hypas_applicationRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest message = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "uninstall_hypas_application", @namespace, UserToken.token);

            message.addParam(prefix, @namespace, "application_number", uninstall_hypas_applicationRequest.application_number);

            return (uninstall_hypas_applicationResponse)this.Invoke(message, typeof(uninstall_hypas_applicationResponse));
        }

        [return: System.Xml.Serialization.XmlElement("search_hypas_application_by_idResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
        public search_hypas_application_by_idResponse search_hypas_application_by_id([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")] search_hypas_application_by_idRequest search_hypas_application_by_idRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest message = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "search_hypas_application_by_id", @namespace, UserToken.token);

            message.addParam(prefix, @namespace, "application_number", search_hypas_application_by_idRequest.application_number);

            return (search_hypas_application_by_idResponse)this.Invoke(message, typeof(search_hypas_application_by_idResponse));
        }

        [return: System.Xml.Serialization.XmlElement("get_hypas_application_maximum_numberResponse", Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
        public get_hypas_application_maximum_numberResponse get_hypas_application_maximum_number([System.Xml.Serialization.XmlElement(Namespace = "http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")] get_hypas_application_maximum_numberRequest get_hypas_application_maximum_numberRequest)
        {
            VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest message = new VELRITIX.AccessDevice.DeviceController.Core.Adaptors.Soap.SoapRequest(prefix, "get_hypas_application_maximum_number", @namespace, UserToken.token);

            return (get_hypas_application_maximum_numberResponse)this.Invoke(message, typeof(get_hypas_application_maximum_numberResponse));
        }
    }


    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public class get_service_informationRequest {
    }

    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
    public class HYPAS_APPLICATION_STATUS_EVENT_ENTRY {
        
        private string serial_numberField;
        
        private int idField;
        
        private INSTALL_STATUS_TYPE install_statusField;
        
        /// <remarks/>
        public string serial_number {
            get {
                return this.serial_numberField;
            }
            set {
                this.serial_numberField = value;
            }
        }
        
        /// <remarks/>
        public int id {
            get {
                return this.idField;
            }
            set {
                this.idField = value;
            }
        }
        
        /// <remarks/>
        public INSTALL_STATUS_TYPE install_status {
            get {
                return this.install_statusField;
            }
            set {
                this.install_statusField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
    public class ICON_INFORMATION_ENTRY {
        
        private IMAGE_FILE_FORMAT_TYPE file_typeField;
        
        private int file_sizeField;
        
        private BINARY_DATA_TYPE icon_dataField;

        /// <remarks/>
        public IMAGE_FILE_FORMAT_TYPE file_type {
            get {
                return this.file_typeField;
            }
            set {
                this.file_typeField = value;
            }
        }
        
        /// <remarks/>
        public int file_size {
            get {
                return this.file_sizeField;
            }
            set {
                this.file_sizeField = value;
            }
        }
        
        /// <remarks/>
        public BINARY_DATA_TYPE icon_data {
            get {
                return this.icon_dataField;
            }
            set {
                this.icon_dataField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
    public class BINARY_DATA_TYPE {

        private System.Xml.XmlAttribute[] anyAttrField;

        private byte[] valueField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlAnyAttributeAttribute()]
        public System.Xml.XmlAttribute[] AnyAttr {
            get {
                return this.anyAttrField;
            }
            set {
                this.anyAttrField = value;
            }
        }

        /// <remarks/>
        [System.Xml.Serialization.XmlTextAttribute(DataType="base64Binary")]
        public byte[] Value {
            get {
                return this.valueField;
            }
            set {
                this.valueField = value;
            }
        }
    }
    
    /// <remarks/>
    [System.SerializableAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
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
        
        /// <remarks/>
        public int second {
            get {
                return this.secondField;
            }
            set {
                this.secondField = value;
            }
        }
        
        /// <remarks/>
        public int minute {
            get {
                return this.minuteField;
            }
            set {
                this.minuteField = value;
            }
        }
        
        /// <remarks/>
        public int hour {
            get {
                return this.hourField;
            }
            set {
                this.hourField = value;
            }
        }
        
        /// <remarks/>
        public int day {
            get {
                return this.dayField;
            }
            set {
                this.dayField = value;
            }
        }
        
        /// <remarks/>
        public int month {
            get {
                return this.monthField;
            }
            set {
                this.monthField = value;
            }
        }
        
        /// <remarks/>
        public int year {
            get {
                return this.yearField;
            }
            set {
                this.yearField = value;
            }
        }
        
        /// <remarks/>
        public int wday {
            get {
                return this.wdayField;
            }
            set {
                this.wdayField = value;
            }
        }
        
        /// <remarks/>
        public int yday {
            get {
                return this.ydayField;
            }
            set {
                this.ydayField = value;
            }
        }
        
        /// <remarks/>
        public int is_dst {
            get {
                return this.is_dstField;
            }
            set {
                this.is_dstField = value;
            }
        }
        
        /// <remarks/>
        public int time_zone {
            get {
                return this.time_zoneField;
            }
            set {
                this.time_zoneField = value;
            }
        }
    }
}
