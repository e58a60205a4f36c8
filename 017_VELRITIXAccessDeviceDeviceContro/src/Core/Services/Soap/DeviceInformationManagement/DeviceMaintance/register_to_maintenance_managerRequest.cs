namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceMaintance {
    using System.Xml.Serialization;

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("wsdl", "4.0.30319.18020")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/maintenance", IsNullable=false)]
    public class register_to_maintenance_managerRequest {
        
        private string urlField;
        
        private REMOTE_MAINTENANCE_CREDENTIAL_ENTRY remote_maintenance_credentialField;
        
        private string device_descriptionField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string url {
            get {
                return this.urlField;
            }
            set {
                this.urlField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public REMOTE_MAINTENANCE_CREDENTIAL_ENTRY remote_maintenance_credential {
            get {
                return this.remote_maintenance_credentialField;
            }
            set {
                this.remote_maintenance_credentialField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string device_description {
            get {
                return this.device_descriptionField;
            }
            set {
                this.device_descriptionField = value;
            }
        }
    }
}
