#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management", IsNullable=false)]
    public partial class uninstall_hypas_applicationRequest
    {
        private string application_numberField;

        /// <remarks/>
        public string application_number
        {
            get
            {
                return this.application_numberField;
            }
            set
            {
                this.application_numberField = value;
            }
        }
    }
}
