#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.DeviceInformationManagement.DeviceControl
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="http://www.cydalio.com/ws/km-wsdl/information/device_control", IsNullable=false)]
    public partial class create_media_profile_enumerationRequest
    {
        private int numberField;

        private MEDIA_PROFILE_SORT_KEY_ENTRY sort_keyField;

        /// <remarks/>
        public int number
        {
            get
            {
                return this.numberField;
            }
            set
            {
                this.numberField = value;
            }
        }

        /// <remarks/>
        public MEDIA_PROFILE_SORT_KEY_ENTRY sort_key
        {
            get
            {
                return this.sort_keyField;
            }
            set
            {
                this.sort_keyField = value;
            }
        }

        /// <remarks/>
        public MEDIA_PROFILE_FILTER_KEY_ENTRY filter_key { get; set; }
    }
}
