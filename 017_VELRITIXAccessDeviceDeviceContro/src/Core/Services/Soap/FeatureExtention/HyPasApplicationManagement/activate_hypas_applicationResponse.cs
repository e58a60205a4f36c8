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
    public partial class activate_hypas_applicationResponse
    {
        private int idField;

        private RESULT_CODE_TYPE resultField;

        private bool countSpecifiedField;

        private int countField;

        private bool enumerationSpecifiedField;

        private int enumerationField;

        private bool install_statusSpecifiedField;

        private INSTALL_STATUS_TYPE install_statusField;

        /// <remarks/>
        public int id
        {
            get
            {
                return this.idField;
            }
            set
            {
                this.idField = value;
            }
        }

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

        /// <remarks/>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool install_statusSpecified
        {
            get
            {
                return this.install_statusSpecifiedField;
            }
            set
            {
                this.install_statusSpecifiedField = value;
            }
        }

        /// <remarks/>
        public INSTALL_STATUS_TYPE install_status
        {
            get
            {
                return this.install_statusField;
            }
            set
            {
                this.install_statusField = value;
            }
        }
    }
}
