namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl {
    using System;
    using System.Xml.Serialization;


    [Serializable()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [XmlType(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    [XmlRoot(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", IsNullable=false)]
    public class add_size_profile_informationRequest {

        private SIZE_PROFILE_ENTRY[] profile_informationField;

        [XmlElement("profile_information")]
        public SIZE_PROFILE_ENTRY[] profile_information {
            get {
                return this.profile_informationField;
            }
            set {
                this.profile_informationField = value;
            }
        }
    }
}
