#pragma warning disable CS1591

namespace VELRITIX.AccessDevice.DeviceController.Core.Services.Soap.FeatureExtention.HyPasApplicationManagement
{
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "4.0.30319.17929")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(AnonymousType=true, Namespace="http://www.cydalio.com/ws/km-wsdl/extension/hypas_application_management")]
    [System.Xml.Serialization.XmlRootAttribute(Namespace="", IsNullable=false)]
    public partial class get_hypas_application_listResponse
    {
        private RESULT_CODE_TYPE resultField;

        private bool countSpecifiedField;

        private int countField;

        private bool enumerationSpecifiedField;

        private int enumerationField;

        /// <remarks/>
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

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool countSpecified
        {
            get
            {
                return this.countSpecifiedField;
            }
            set
            {
                this.countSpecifiedField = value;
            }
        }

        /// <remarks/>
        public int count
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

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool enumerationSpecified
        {
            get
            {
                return this.enumerationSpecifiedField;
            }
            set
            {
                this.enumerationSpecifiedField = value;
            }
        }

        /// <remarks/>
        public int enumeration
        {
            get
            {
                return this.enumerationField;
            }
            set
            {
                this.enumerationField = value;
            }
        }
    
        /// <summary>
        /// Applications of this part of the enumeration.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("hypas_application")]
        public HYPAS_APPLICATION_ENTRY[] hypas_application { get; set; }
    }
}
